namespace test2
{
    // renglon del combo de subtipo de remolque (SubTipoRem): clave y descripcion del catalogo SubTipoRem
    public class renglon_remolque
    {
        /// <summary>
        /// Both properties stay null until set; nothing here requires non-empty values.
        /// </summary>
        public string clave { get; set; }
        public string descripcion { get; set; }
    }
}
