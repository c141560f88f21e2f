// DataGridViewCaptura: DataGridView que bajo Mono se porta como en Windows en dos cosas que polizas usa:
// - avisa CellValueChanged de un renglon capturado en el renglon nuevo ya con el renglon agregado (Mono avisa antes, y en el
//   aviso las celdas del renglon nuevo leen vacio: polizas.dataGridView1_CellValueChanged lee la cuenta escogida en el combo);
// - una tabla ligada que se vacia (DataTable.Clear) y se vuelve a llenar muestra sus renglones nuevos (Mono pierde la cuenta
//   con el renglon nuevo pendiente): al vaciarse se desliga, y el codigo la vuelve a ligar (gridbody.DataSource = dtpolizas).
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace test2
{
    public class DataGridViewCaptura : DataGridView
    {
        IBindingList lista;

        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.RowIndex == NewRowIndex && IsHandleCreated)
            {
                BeginInvoke((Action)(() => base.OnCellValueChanged(e)));
                return;
            }
            base.OnCellValueChanged(e);
        }

        protected override void OnDataSourceChanged(EventArgs e)
        {
            base.OnDataSourceChanged(e);
            if (lista != null) lista.ListChanged -= CambioLista;
            lista = null;
            if (DataSource != null && BindingContext != null)
            {
                CurrencyManager cm = BindingContext[DataSource, DataMember] as CurrencyManager;
                lista = cm == null ? null : cm.List as IBindingList;
                if (lista != null) lista.ListChanged += CambioLista;
            }
        }

        void CambioLista(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.Reset && lista != null && lista.Count == 0)
                DataSource = null;
        }
    }
}
