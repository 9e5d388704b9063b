/*
 * Builds a country record from one data-reader row: the id and abbreviation come from the row, and
 * the name and nationality are looked up through frmSaisiesBoutons.RM under keys built from the
 * abbreviation. Errors go to calculs.Erreur instead of being thrown.
 */
using System;
using System.Text;
using System.Resources;

using System.Data;
using System.Data.SqlServerCe;

namespace FENSARA
{
    public class pays
    /// <summary>
    /// Token : [PAYS_Argentine,NATION_Argentine,...]
    /// </summary>
    { public Int32 id;
        public string NomPays = "";
        public string Nationalite = "";
        public string Abrev = "";
        
        public pays(IDataReader p)
        {
        try
        {
            try
            {
                // A missing or non-numeric id becomes 0, so reading continues with the other
                // fields.
                id = Convert.ToInt32(p["id"]);
            }
            catch
            {
                id = 0;
;
            }
            Abrev = Convert.ToString(p["abreviation"]);

            // With abbreviation "AR", the keys are "PAYS_AR" and "NATION_AR".
            NomPays = frmSaisiesBoutons.RM.GetString("PAYS_" + Abrev);
            Nationalite = frmSaisiesBoutons.RM.GetString("NATION_" + Abrev);


           
            
        }
        catch (Exception e)
        {
            // Fields not reached before the failure keep their empty-string defaults.
            calculs.Erreur("Probleme constructeur pays" + id.ToString() + e.Message);
        }
        }
        public void Trier()
        { }
        public void TrierPays()
        {
           }
    }
}
