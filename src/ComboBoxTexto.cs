using System;
using System.Globalization;
using System.Windows.Forms;

namespace test2
{
    // ComboBox cuyo Text se asigna como en Windows (.NET Framework) también bajo Mono: escoge el renglón cuyo texto es igual
    // (primero igual exacto, luego sin distinguir mayúsculas) y muestra su texto; si ninguno es igual, un combo DropDown
    // queda sin renglón escogido (SelectedIndex -1, SelectedValue null) con el texto dado, y uno DropDownList no cambia.
    // Mono deja escogido el renglón anterior (con su SelectedValue) bajo el texto nuevo, y escoger luego ese mismo renglón
    // no cambia nada.
    public class ComboBoxTexto : ComboBox
    {
        public override string Text
        {
            get { return base.Text; }
            set
            {
                int renglon = value == null ? -1 : Renglon(value);
                if (renglon < 0 && value != null && DropDownStyle == ComboBoxStyle.DropDownList)
                    return;
                // con DataSource, Mono pasa de un renglón a -1 en dos pasos (la posición de la lista baja primero a 0)
                for (int i = 0; i < 2 && SelectedIndex != renglon; i++)
                    SelectedIndex = renglon;
                if (DropDownStyle != ComboBoxStyle.DropDownList)
                    base.Text = renglon >= 0 ? GetItemText(Items[renglon]) : (value ?? "");
            }
        }

        int Renglon(string texto)
        {
            foreach (bool ignoraMayusculas in new[] { false, true })
                for (int i = 0; i < Items.Count; i++)
                    if (string.Compare(texto, GetItemText(Items[i]), ignoraMayusculas, CultureInfo.CurrentCulture) == 0)
                        return i;
            return -1;
        }
    }
}
