/*
 * Private per-instance state for the unidades partial class: a DataTable, a flag and two empty
 * strings.
 */
using System.Data;

namespace test2
{
    public partial class unidades
    {
        private DataTable dtvence = new DataTable();
        private bool usefirst = false;
        private string elpwdftp = "";
        private string elservidor = "";
    }
}
