using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;

namespace FENSARA
{
	/// <summary>
	/// A team as the game keeps it in memory.
	/// </summary>
	public class memoire_equipe
	{
		public int id_equipe;
		public long budget;
		public int championnat_id;
		/// <summary>The team's players.</summary>
		public List<memoire_joueur> Listej = new List<memoire_joueur>();
	}

	/// <summary>
	/// A player as the game keeps it in memory, with his running contract (null for a free agent).
	/// </summary>
	public class memoire_joueur
	{
		public int joueur_id;
		public int team_id;
		/// <summary>0 fit, 2 injured, 1 treated and back in training.</summary>
		public int blesse;
		public int cache_frequence_blessure;
		public double moyenne;
		public memoire_contrat contrat;
	}

	/// <summary>
	/// The in-memory copy of teams, players and contracts (DYN_equipe, DYN_joueur, DYN_contrat), loaded by Charger.
	/// The two match threads use it at once, so every access takes the lock.
	/// </summary>
	public static class memoire_service
	{
		private static object Verrou = new object();
		private static List<memoire_equipe> Equipes = new List<memoire_equipe>();
		private static List<memoire_joueur> Joueurs = new List<memoire_joueur>();

		public static void Charger(SqlCeConnection connev)
		{
			lock (Verrou)
			{
				try
				{
					Equipes = new List<memoire_equipe>();
					Joueurs = new List<memoire_joueur>();
					IDbCommand cmd = new SqlCeCommand("SELECT id_equipe, budget, championnat_id FROM DYN_equipe", connev);
					IDataReader reader = cmd.ExecuteReader();
					while (reader.Read())
					{
						memoire_equipe e = new memoire_equipe();
						e.id_equipe = Convert.ToInt32(reader["id_equipe"]);
						e.budget = Convert.ToInt64(reader["budget"]);
						e.championnat_id = Convert.ToInt32(reader["championnat_id"]);
						Equipes.Add(e);
					}
					reader.Dispose();
					cmd.CommandText = "SELECT joueur_id, team_id, blesse, cache_frequence_blessure, moyenne FROM DYN_joueur";
					reader = cmd.ExecuteReader();
					while (reader.Read())
					{
						memoire_joueur j = new memoire_joueur();
						j.joueur_id = Convert.ToInt32(reader["joueur_id"]);
						j.team_id = Convert.ToInt32(reader["team_id"]);
						j.blesse = reader["blesse"] == DBNull.Value ? 0 : Convert.ToInt32(reader["blesse"]);
						j.cache_frequence_blessure = Convert.ToInt32(reader["cache_frequence_blessure"]);
						j.moyenne = Convert.ToDouble(reader["moyenne"]);
						Joueurs.Add(j);
						memoire_equipe e = Equipe(j.team_id);
						if (e != null)
							e.Listej.Add(j);
					}
					reader.Dispose();
					// The running contract is the one signed with the player's present team.
					cmd.CommandText = "SELECT DYN_contrat.* FROM DYN_contrat, DYN_joueur WHERE DYN_contrat.id_joueur=DYN_joueur.joueur_id AND DYN_contrat.id_equipe=DYN_joueur.team_id";
					reader = cmd.ExecuteReader();
					while (reader.Read())
					{
						memoire_joueur j = Joueur(Convert.ToInt32(reader["id_joueur"]));
						if (j != null)
							j.contrat = new memoire_contrat(reader);
					}
					reader.Dispose();
					cmd.Dispose();
				}
				catch (Exception ex)
				{
					calculs.Erreur("Probleme chargement memoire " + ex.Message);
				}
			}
		}

		private static memoire_equipe Equipe(int id)
		{
			for (int i = 0; i < Equipes.Count; i++)
			{
				if (Equipes[i].id_equipe == id)
					return Equipes[i];
			}
			return null;
		}

		private static memoire_joueur Joueur(int id)
		{
			for (int i = 0; i < Joueurs.Count; i++)
			{
				if (Joueurs[i].joueur_id == id)
					return Joueurs[i];
			}
			return null;
		}

		public static memoire_equipe RechercherEquipeParId(int id)
		{
			lock (Verrou)
			{
				return Equipe(id);
			}
		}

		/// <summary>Mean of the moyenne of the team's players (0 without players).</summary>
		public static double RechercherMoyenneEquipe(int id)
		{
			lock (Verrou)
			{
				memoire_equipe e = Equipe(id);
				if (e == null || e.Listej.Count == 0)
					return 0;
				double somme = 0;
				for (int i = 0; i < e.Listej.Count; i++)
					somme += e.Listej[i].moyenne;
				return somme / e.Listej.Count;
			}
		}

		public static int RechercherCountEquipe()
		{
			lock (Verrou)
			{
				return Equipes.Count;
			}
		}

		public static int RechercherCountJoueurs()
		{
			lock (Verrou)
			{
				return Joueurs.Count;
			}
		}

		public static List<memoire_joueur> RechercherJoueursAvecEquipe()
		{
			lock (Verrou)
			{
				return Joueurs.FindAll(j => j.team_id > 0);
			}
		}

		public static List<memoire_equipe> RechercherToutesLesEquipe()
		{
			lock (Verrou)
			{
				return new List<memoire_equipe>(Equipes);
			}
		}

		/// <summary>Monthly payroll: the sum of the salaries of the team's running contracts.</summary>
		public static long RechercherSalaireParEquipe(int id)
		{
			lock (Verrou)
			{
				long somme = 0;
				memoire_equipe e = Equipe(id);
				if (e != null)
				{
					for (int i = 0; i < e.Listej.Count; i++)
					{
						if (e.Listej[i].contrat != null)
							somme += e.Listej[i].contrat.salaire;
					}
				}
				return somme;
			}
		}

		public static void MiseAJourBudgetEquipe(int id, long budget)
		{
			lock (Verrou)
			{
				memoire_equipe e = Equipe(id);
				if (e != null)
					e.budget = budget;
			}
		}

		/// <summary>Sets the player's injury state in memory and in DYN_joueur.blesse.</summary>
		public static void UpdateBlessureJoueur(int idj, int etat, SqlCeConnection connev)
		{
			lock (Verrou)
			{
				try
				{
					memoire_joueur j = Joueur(idj);
					if (j != null)
						j.blesse = etat;
					IDbCommand cmd = new SqlCeCommand("UPDATE DYN_joueur SET blesse=@etat WHERE joueur_id=@idj", connev);
					cmd.Parameters.Add(new SqlCeParameter("@etat", etat));
					cmd.Parameters.Add(new SqlCeParameter("@idj", idj));
					cmd.ExecuteNonQuery();
					cmd.Dispose();
				}
				catch (Exception ex)
				{
					calculs.Erreur("Probleme mise a jour blessure memoire " + ex.Message);
				}
			}
		}

		/// <summary>
		/// The contracts take effect on their players on the game's date: a running contract whose last day (fin_*) has passed
		/// is removed and its player becomes a free agent (team_id 0); a signed contract (accepte=1) whose start has come
		/// makes its free player join that team and becomes his running contract (accepte 4).
		/// </summary>
		public static void MettreLesContratsFinissants(SqlCeConnection connev)
		{
			lock (Verrou)
			{
				try
				{
					DateTime jour = frmSaisiesBoutons.aujourdhui.Date;
					List<memoire_joueur> Changes = new List<memoire_joueur>();
					IDbCommand cmd = new SqlCeCommand("DELETE FROM DYN_contrat WHERE id_joueur=@idj AND id_equipe=@ide AND accepte!=1", connev);
					cmd.Parameters.Add(new SqlCeParameter("@idj", 0));
					cmd.Parameters.Add(new SqlCeParameter("@ide", 0));
					for (int i = 0; i < Joueurs.Count; i++)
					{
						memoire_joueur j = Joueurs[i];
						if (j.contrat == null || j.team_id == 0 || new DateTime(j.contrat.fin_annee, j.contrat.fin_mois, j.contrat.fin_jour) >= jour)
							continue;
						((SqlCeParameter)cmd.Parameters[0]).Value = j.joueur_id;
						((SqlCeParameter)cmd.Parameters[1]).Value = j.team_id;
						cmd.ExecuteNonQuery();
						memoire_equipe e = Equipe(j.team_id);
						if (e != null)
							e.Listej.Remove(j);
						j.team_id = 0;
						j.contrat = null;
						Changes.Add(j);
					}
					IDbCommand cmd2 = new SqlCeCommand("SELECT * FROM DYN_contrat WHERE accepte=1", connev);
					IDataReader reader = cmd2.ExecuteReader();
					while (reader.Read())
					{
						memoire_joueur j = Joueur(Convert.ToInt32(reader["id_joueur"]));
						if (j == null || j.contrat != null || new DateTime(Convert.ToInt32(reader["debut_annee"]), Convert.ToInt32(reader["debut_mois"]), Convert.ToInt32(reader["debut_jour"])) > jour)
							continue;
						j.contrat = new memoire_contrat(reader, 4);
						j.team_id = j.contrat.id_equipe;
						memoire_equipe e = Equipe(j.team_id);
						if (e != null)
							e.Listej.Add(j);
						if (!Changes.Contains(j))
							Changes.Add(j);
						IDbCommand cmd3 = new SqlCeCommand("UPDATE DYN_contrat SET accepte=4 WHERE id_joueur=@idj AND id_equipe=@ide AND accepte=1", connev);
						cmd3.Parameters.Add(new SqlCeParameter("@idj", j.joueur_id));
						cmd3.Parameters.Add(new SqlCeParameter("@ide", j.team_id));
						cmd3.ExecuteNonQuery();
						cmd3.Dispose();
					}
					reader.Dispose();
					cmd.CommandText = "UPDATE DYN_joueur SET team_id=@ide WHERE joueur_id=@idj";
					for (int i = 0; i < Changes.Count; i++)
					{
						((SqlCeParameter)cmd.Parameters[0]).Value = Changes[i].joueur_id;
						((SqlCeParameter)cmd.Parameters[1]).Value = Changes[i].team_id;
						cmd.ExecuteNonQuery();
					}
					cmd.Dispose();
					cmd2.Dispose();
				}
				catch (Exception ex)
				{
					calculs.Erreur("Probleme contrats finissants " + ex.Message);
				}
			}
		}
	}
}
