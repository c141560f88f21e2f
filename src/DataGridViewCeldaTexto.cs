// DataGridViewCeldaTexto: celda de texto de DataGridView que, como en Windows, no avisa CellValueChanged cuando el valor
// que se le pone es igual al que ya tiene. Mono avisa siempre, y los manejadores que redondean la celda que cambio
// (polizas.dataGridView1_CellValueChanged) se llamarian a si mismos sin fin.
using System.Windows.Forms;

namespace test2
{
    public class DataGridViewCeldaTexto : DataGridViewTextBoxCell
    {
        protected override bool SetValue(int rowIndex, object value)
        {
            object antes = GetValue(rowIndex);
            if (antes != null && value != null && antes.Equals(value))
                return true;
            return base.SetValue(rowIndex, value);
        }
    }
}
