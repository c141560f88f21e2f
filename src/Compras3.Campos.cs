using System.Collections;
using System.Data;
using System.Windows.Forms;

namespace test2
{
    // Miembros que el codigo de Compras3 usa y que ningun archivo declara; makedataingrid crea las columnas de las tablas.
    public partial class Compras3 : Form
    {
        /// <summary>
        /// These tables are static, so every open Compras3 form shares the same rows. The other
        /// fields belong to each form. Clearing or filling a static table in one form changes it
        /// for all of them.
        /// </summary>
        static DataTable dtpolizaarray = new DataTable();
        static DataTable dtcxp = new DataTable();
        static DataTable dt_pagobk = new DataTable();
        static DataTable dtcomplemento = new DataTable();
        static DataTable dt_claves = new DataTable();
        static DataTable dt_search = new DataTable();
        static DataTable dtretencion_total = new DataTable();
        static DataTable dttraslado_total = new DataTable();
        static bool usefirst;
        private DataTable dt_catalogo = new DataTable();
        private int numren;
        private int n1;
        private string elpdf;
        private ArrayList FMontoCParidad = new ArrayList();
        private bool aborto;
    }
}
