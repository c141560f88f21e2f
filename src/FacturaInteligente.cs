namespace test2.FacturaInteligente
{
    public class ArrayOfString : System.Collections.Generic.List<string> { }
}
