using System;
using System.Windows.Forms;

namespace test2
{
    public class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Blocks until Form1 closes; Main then returns and the process ends.
            Application.Run(new Form1());
        }
    }
}
