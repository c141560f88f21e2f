/*
 * Looks up the accounting accounts set up for a concept key and type under the current user, and
 * gets each account's description from the account catalog. It stores each account, its
 * description and its origin in one of the form's shared lists or fields, chosen by the cadena
 * argument. It returns "ok" on success. If no concept row matches, it shows a message box and
 * returns an error text that names the key.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Linq;

namespace test2
{
	public partial class cobranza : Form
	{
        private string traeme_cta_venta_catalogo(string clave, string tipo, string descripcion, string cadena)
        {
            string mensaje;

            mensaje = "";

            DataTable milocal = new DataTable();
            DataTable conceptos = new DataTable();
            // A null user name becomes empty, and single quotes are doubled so the value can sit
            // inside a SQL string literal; the same is done to clave and tipo.
            string usuario = (milibreria.Usuario ?? "").Replace("'", "''");
            conceptos = milibreria.readdataset("select * from nom_conceptos where clave='" + (clave ?? "").Replace("'", "''") + "' and tipo='" + (tipo ?? "").Replace("'", "''") + "' and usuario='" + usuario + "'", "nom_conceptos");
            if (conceptos.Rows.Count > 0)
            {
                for (int i = 0; i < conceptos.Rows.Count; i++)
                {
                    // Each concept row adds exactly one entry to each of the three lists, with an
                    // empty description when the catalog has no match, so the same index refers to
                    // the same account in all three.
                    if (cadena == "1") //array del complemento
                    {
                        Array_ctacontable.Add(conceptos.Rows[i]["cuenta"].ToString());
                        milocal = milibreria.readdataset("select * from catalogo where cuenta='" + conceptos.Rows[i]["cuenta"].ToString().Replace("'", "''") + "' and usuario='" + usuario + "'", "catalogo");
                        if (milocal.Rows.Count > 0)
                        {
                            Array_ctadesc.Add(milocal.Rows[0]["descripcion"].ToString());
                        }
                        else
                        {
                            Array_ctadesc.Add("");
                        }
                        Array_ctatipo.Add(conceptos.Rows[i]["origen"].ToString());
                    }
                    // This branch follows the same parallel-list pattern as "1", but fills the
                    // _acr lists.
                    if (cadena == "2") //array del dr acreedor
                    {
                        ctacontable_acr.Add(conceptos.Rows[i]["cuenta"].ToString());
                        milocal = milibreria.readdataset("select * from catalogo where cuenta='" + conceptos.Rows[i]["cuenta"].ToString().Replace("'", "''") + "' and usuario='" + usuario + "'", "catalogo");
                        if (milocal.Rows.Count > 0)
                        {
                            ctadesc_acr.Add(milocal.Rows[0]["descripcion"].ToString());
                        }
                        else
                        {
                            ctadesc_acr.Add("");
                        }
                        ctatipo_acr.Add(conceptos.Rows[i]["origen"].ToString());
                    }
                    // Each row overwrites Cta_A, Cta_B and Cta_C, so the last matching row wins;
                    // Cta_B keeps its earlier value when the catalog has no match.
                    if (cadena == "no")
                    {
                        Cta_A = conceptos.Rows[i]["cuenta"].ToString();
                        milocal = milibreria.readdataset("select * from catalogo where cuenta='" + conceptos.Rows[i]["cuenta"].ToString().Replace("'", "''") + "' and usuario='" + usuario + "'", "catalogo");
                        if (milocal.Rows.Count > 0)
                        {
                            Cta_B = milocal.Rows[0]["descripcion"].ToString();   
                        }
                        Cta_C = conceptos.Rows[i]["origen"].ToString();

                    }
                }
            }
            else
            {
                MessageBox.Show("No hay cuenta definida en conceptos que sea para " + descripcion + ", favor de especificar");
                return "no se localizo en conceptos la cuenta de:" + clave;
            }
            // Any cadena other than "1", "2" or "no" stores nothing but still returns "ok".
            conceptos.Dispose();
            return "ok";
        }
    }
}
