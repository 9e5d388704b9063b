using System;
using System.Data;

namespace FENSARA
{
	/// <summary>
	/// The injuries of STA_blessure (id, jour_mini, jour_max), in id order.
	/// </summary>
	public class calculblessure
	{
		public blessures[] ListeBlessures;

		public calculblessure(IDataReader r, int nombre)
		{
			ListeBlessures = new blessures[nombre];
			int i = 0;
			try
			{
				while (r.Read() && i < nombre)
				{
					ListeBlessures[i] = new blessures(Convert.ToInt32(r["jour_mini"]), Convert.ToInt32(r["jour_max"]), Convert.ToInt32(r["id"]));
					i++;
				}
				r.Dispose();
			}
			catch (Exception ex)
			{
				calculs.Erreur("constructeur calculblessure" + ex.Message);
			}
		}

		/// <summary>
		/// Index in ListeBlessures of the injury whose day range holds the drawn number of days;
		/// when none does, the one whose range is nearest.
		/// </summary>
		public int RetournerUneblessure(int tirage)
		{
			int rang = 0;
			int ecart = int.MaxValue;
			for (int i = 0; i < ListeBlessures.Length; i++)
			{
				if (ListeBlessures[i] == null)
					continue;
				int e = 0;
				if (tirage < ListeBlessures[i].JourMini)
					e = ListeBlessures[i].JourMini - tirage;
				else if (tirage > ListeBlessures[i].JourMax)
					e = tirage - ListeBlessures[i].JourMax;
				if (e < ecart)
				{
					ecart = e;
					rang = i;
				}
			}
			return rang;
		}
	}
}
