// Ventas_Entry: acumulado de la poliza de ventas por sucursal (serie de la factura): lo cobrado a caja/bancos y lo que queda en clientes.
// polizas.PolizaVentas.cs (calculapol) la usa.
namespace test2
{
    public class Ventas_Entry
    {
        public string Sucursal;
        public double Caja;
        public double CLIENTES;
    }
}
