// Ventanas que el menú de Form1 abre y que esta parte del programa no define: su contenido no está aquí.
// Cada una es una ventana simple con su nombre como título.
using System.Windows.Forms;

namespace test2
{
    /// <summary>
    /// Every class in this list only sets its window title to its own class name. None adds
    /// controls or a Load handler, so opening one shows an empty window of the default Form size.
    /// </summary>
    public class Accesos : Form { public Accesos() { Text = "Accesos"; } }
    /// <summary>
    /// Closed with the window's close box, a modal ShowDialog of any of these forms returns
    /// DialogResult.Cancel, since no code here assigns another result.
    /// </summary>
    public class Autoriza : Form { public Autoriza() { Text = "Autoriza"; } }
    public class Balanza : Form { public Balanza() { Text = "Balanza"; } }
    public class Caja : Form { public Caja() { Text = "Caja"; } }
    public class Colores : Form { public Colores() { Text = "Colores"; } }
    public class ConceptoGasto : Form { public ConceptoGasto() { Text = "ConceptoGasto"; } }
    public class Control_Gastos : Form { public Control_Gastos() { Text = "Control_Gastos"; } }
    public class CtrlCaja : Form { public CtrlCaja() { Text = "CtrlCaja"; } }
    public class DIOT : Form { public DIOT() { Text = "DIOT"; } }
    public class Destinos : Form { public Destinos() { Text = "Destinos"; } }
    public class Diariomov : Form { public Diariomov() { Text = "Diariomov"; } }
    public class Gasolina : Form { public Gasolina() { Text = "Gasolina"; } }
    /// <summary>
    /// Linea, like each class here, has a parameterless constructor, so a caller needs only new
    /// Linea().
    /// </summary>
    public class Linea : Form { public Linea() { Text = "Linea"; } }
    public class OT : Form { public OT() { Text = "OT"; } }
    public class OrdenSinprograma : Form { public OrdenSinprograma() { Text = "OrdenSinprograma"; } }
    public class OrigenDestino : Form { public OrigenDestino() { Text = "OrigenDestino"; } }
    public class Patrimonial : Form { public Patrimonial() { Text = "Patrimonial"; } }
    public class Persona_Proyecto : Form { public Persona_Proyecto() { Text = "Persona_Proyecto"; } }
    public class Politica_Descuentos : Form { public Politica_Descuentos() { Text = "Politica_Descuentos"; } }
    public class Post_Trip : Form { public Post_Trip() { Text = "Post_Trip"; } }
    public class ProteccionCivil : Form { public ProteccionCivil() { Text = "ProteccionCivil"; } }
    public class Reconciliacion : Form { public Reconciliacion() { Text = "Reconciliacion"; } }
    public class Requisicion : Form { public Requisicion() { Text = "Requisicion"; } }
    public class Tamano : Form { public Tamano() { Text = "Tamano"; } }
    public class Tipos : Form { public Tipos() { Text = "Tipos"; } }
    public class Um : Form { public Um() { Text = "Um"; } }
    /// <summary>
    /// The title copies the class name exactly, so lowercase names such as activo show in
    /// lowercase.
    /// </summary>
    public class activo : Form { public activo() { Text = "activo"; } }
    public class actual : Form { public actual() { Text = "actual"; } }
    public class auxiliar : Form { public auxiliar() { Text = "auxiliar"; } }
    public class balance : Form { public balance() { Text = "balance"; } }
    public class bancos : Form { public bancos() { Text = "bancos"; } }
    public class boom : Form { public boom() { Text = "boom"; } }
    /// <summary>
    /// Underscores in a class name stay in the title, for example catalogo_origenesydestinos.
    /// </summary>
    public class catalogo_origenesydestinos : Form { public catalogo_origenesydestinos() { Text = "catalogo_origenesydestinos"; } }
    public class centrocostos : Form { public centrocostos() { Text = "centrocostos"; } }
    public class conceptos : Form { public conceptos() { Text = "conceptos"; } }
    public class departamentos : Form { public departamentos() { Text = "departamentos"; } }
    public class dividendos : Form { public dividendos() { Text = "dividendos"; } }
    public class fillexcell : Form { public fillexcell() { Text = "fillexcell"; } }
    public class logfiles : Form { public logfiles() { Text = "logfiles"; } }
    public class marca : Form { public marca() { Text = "marca"; } }
    public class orden_services : Form { public orden_services() { Text = "orden_services"; } }
    public class origenes : Form { public origenes() { Text = "origenes"; } }
    public class periodos : Form { public periodos() { Text = "periodos"; } }
    public class proceso : Form { public proceso() { Text = "proceso"; } }
    public class proveedor : Form { public proveedor() { Text = "proveedor"; } }
    public class publicidad : Form { public publicidad() { Text = "publicidad"; } }
    public class puestos : Form { public puestos() { Text = "puestos"; } }
    public class servicioporcliente : Form { public servicioporcliente() { Text = "servicioporcliente"; } }
    public class servicios : Form { public servicios() { Text = "servicios"; } }
    /// <summary>
    /// Giving one of these forms content means adding controls in its constructor, because the
    /// one-line body here sets only Text.
    /// </summary>
    public class tablaimpuestos : Form { public tablaimpuestos() { Text = "tablaimpuestos"; } }
}
