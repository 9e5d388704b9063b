/*
 * Holds an injury type's day range and id, and loads its name from resource key BLESSURE_ plus the
 * id.
 */
using System.Data;
using System.Resources;

namespace FENSARA
{
	public class blessures
	{
		public int JourMini;
		public int JourMax;
		public int id;
        public string NomBlessure="";
		public blessures(int jm, int jmax, int ide)
		{
			this.JourMini = jm;
			this.JourMax = jmax;
			this.id = ide;
            NomBlessure = FENSARA.frmSaisiesBoutons.RM.GetString("BLESSURE_" + id.ToString());
		}
	}
}
