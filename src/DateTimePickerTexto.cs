using System;
using System.Globalization;
using System.Windows.Forms;

namespace test2
{
    // DateTimePicker cuyo Text se comporta como en Windows (.NET Framework) también bajo Mono: al leerlo da la fecha con el
    // formato del control aunque el control aún no se haya mostrado, y al asignarlo acepta cualquier fecha que DateTime.Parse
    // entienda en la cultura actual (p. ej. el ToString() de un datetime de la base); vacío regresa el valor a hoy.
    // Mono solo da el texto con el control ya visible y solo acepta texto con el formato exacto del control.
    public class DateTimePickerTexto : DateTimePicker
    {
        public override string Text
        {
            get
            {
                DateTimeFormatInfo info = CultureInfo.CurrentCulture.DateTimeFormat;
                switch (Format)
                {
                    case DateTimePickerFormat.Short: return Value.ToString(info.ShortDatePattern);
                    case DateTimePickerFormat.Time: return Value.ToString(info.LongTimePattern);
                    case DateTimePickerFormat.Custom: return Value.ToString(CustomFormat ?? info.LongDatePattern);
                    default: return Value.ToString(info.LongDatePattern);
                }
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    Value = DateTime.Now;
                else
                    Value = DateTime.Parse(value, CultureInfo.CurrentCulture);
                OnTextChanged(EventArgs.Empty);
            }
        }
    }
}
