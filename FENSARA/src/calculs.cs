using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace FENSARA
{
	/// <summary>
	/// Shared helpers: error report, player value, daily averages, star count.
	/// </summary>
	static class calculs
	{
		/// <summary>
		/// Every exception is shown to the user (and written to the error output); the caller goes on.
		/// </summary>
		public static void Erreur(string message)
		{
			Console.Error.WriteLine(message);
			MessageBox.Show(message);
		}

		/// <summary>
		/// A player's yearly worth (joueur_valeur is 13 times it), attributes being 1 to 20: 60000 for
		/// an average of 12, doubled every 3 points, then weighted by height, the positions he can
		/// hold, his strongest field, motivation, potential and how often he gets injured.
		/// </summary>
		public static double CalculValeur(double moyenne, int taille, int meneur, int arriere, int ailier, int interieur, int pivot,
			int trois_points, int deux_points, int lancer_franc, int dribble, int passe, int penetration,
			int tir_interieur, int creation_shoot, int defense_int, int defense_ext, int interception, int rebond_off,
			int rebond_def, int contre, int vitesse, int endurance, int detente, int puissance,
			int acc, int explosivite, int collectif, int sang_froid, int placement, int influence,
			int regularite, int experience, int motivation, int potentiel, int frequence_blessure)
		{
			double valeur = 60000 * Math.Pow(2, (moyenne - 12) / 3);
			// A tall player is worth more, 10% for every 20 cm above 1.95 m.
			valeur *= 1 + (taille - 195) / 200.0;
			// Each position he can hold (aptitude 80 or more) past the first adds 5%; none costs 20%.
			int postes = 0;
			foreach (int aptitude in new int[] { meneur, arriere, ailier, interieur, pivot })
			{
				if (aptitude >= 80)
				{
					postes++;
				}
			}
			valeur *= postes == 0 ? 0.8 : 1 + 0.05 * (postes - 1);
			// His strongest field (attack, defence, physique or mind) adds 5% per point above his average.
			double attaque = (trois_points + deux_points + lancer_franc + dribble + passe + penetration + tir_interieur + creation_shoot) / 8.0;
			double defense = (defense_int + defense_ext + interception + rebond_off + rebond_def + contre) / 6.0;
			double physique = (vitesse + endurance + detente + puissance + acc + explosivite) / 6.0;
			double mental = (collectif + sang_froid + placement + influence + regularite + experience) / 6.0;
			double meilleur = Math.Max(Math.Max(attaque, defense), Math.Max(physique, mental));
			valeur *= 1 + Math.Max(0, meilleur - moyenne) / 20;
			// Motivation adds up to 10%, potential moves it from -22% to +25% around 10, and each
			// point of injury frequency takes 1% off.
			valeur *= 0.9 + motivation / 200.0;
			valeur *= 1 + (potentiel - 10) / 40.0;
			valeur *= 1 - frequence_blessure / 100.0;
			return Math.Max(1000, Math.Round(valeur, 0));
		}

		/// <summary>
		/// Recomputes every player's moyenne: the mean of his 26 attributes, to 2 decimals.
		/// </summary>
		public static void VerifierMoyenne(SqlCeConnection connev)
		{
			try
			{
				IDbCommand commande = new SqlCeCommand("SELECT * FROM DYN_joueur", connev);
				IDataReader dr = commande.ExecuteReader();
				while (dr.Read())
				{
					double moyennejoueur =
						Convert.ToInt32(dr["attribut_experience"]) +
						Convert.ToInt32(dr["attribut_cache_regularite"]) +
						Convert.ToInt32(dr["attribut_influence"]) +
						Convert.ToInt32(dr["attribut_placement"]) +
						Convert.ToInt32(dr["attribut_sang_froid"]) +
						Convert.ToInt32(dr["attribut_collectif"]) +
						Convert.ToInt32(dr["attribut_explosivite"]) +
						Convert.ToInt32(dr["attribut_acc"]) +
						Convert.ToInt32(dr["attribut_puissance"]) +
						Convert.ToInt32(dr["attribut_detente"]) +
						Convert.ToInt32(dr["attribut_endurance"]) +
						Convert.ToInt32(dr["attribut_vitesse"]) +
						Convert.ToInt32(dr["attribut_contre"]) +
						Convert.ToInt32(dr["attribut_rebond_def"]) +
						Convert.ToInt32(dr["attribut_rebond_off"]) +
						Convert.ToInt32(dr["attribut_interception"]) +
						Convert.ToInt32(dr["attribut_defense_ext"]) +
						Convert.ToInt32(dr["attribut_defense_int"]) +
						Convert.ToInt32(dr["attribut_creation_shoot"]) +
						Convert.ToInt32(dr["attribut_tir_interieur"]) +
						Convert.ToInt32(dr["attribut_penetration"]) +
						Convert.ToInt32(dr["attribut_passe"]) +
						Convert.ToInt32(dr["attribut_dribble"]) +
						Convert.ToInt32(dr["attribut_3_points"]) +
						Convert.ToInt32(dr["attribut_2_ponts"]) +
						Convert.ToInt32(dr["attribut_lancer_franc"]);
					moyennejoueur = Math.Round(moyennejoueur / 26d, 2);
					SqlCeCommand maj = new SqlCeCommand("UPDATE DYN_joueur SET moyenne=@moy WHERE joueur_id=@joueur", connev);
					SqlCeParameter param = new SqlCeParameter("@moy", SqlDbType.Float);
					param.Value = moyennejoueur;
					maj.Parameters.Add(param);
					maj.Parameters.AddWithValue("@joueur", Convert.ToInt32(dr["joueur_id"]));
					maj.ExecuteNonQuery();
					maj.Dispose();
				}
				dr.Dispose();
				commande.Dispose();
			}
			catch (Exception ex)
			{
				Erreur("VerifierMoyenne " + ex.Message);
			}
		}

		/// <summary>
		/// Stars shown for an average (1 to 20): 1 under 10, then one more every 2 points, 5 from 16 up.
		/// </summary>
		public static int NbEtoiles(double moyenne)
		{
			return Math.Max(1, Math.Min(5, (int)Math.Floor(moyenne / 2) - 3));
		}

		/// <summary>
		/// Empties a panel before it is drawn again: each control of the last drawing is removed and
		/// disposed, with the font it was given (a font it takes from the panel stays).
		/// </summary>
		public static void ViderConteneur(Control conteneur)
		{
			while (conteneur.Controls.Count > 0)
			{
				Control ancien = conteneur.Controls[0];
				System.Drawing.Font police = ancien.Font;
				conteneur.Controls.Remove(ancien);
				ancien.Dispose();
				if (police != conteneur.Font) { police.Dispose(); }
			}
		}
	}
}
