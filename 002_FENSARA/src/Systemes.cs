using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace FENSARA
{
	/// <summary>
	/// A tactical system (DYN_systemes) with its scenarios (Infos_scenarios of the systems database):
	/// in each scenario the player of poste Tireur (1 meneur .. 5 pivot) ends the play with TypeAction
	/// (4 shot, 6 drive), a Points-point shot, after Duree milliseconds.
	/// </summary>
	public class Systèmes
	{
		public int Id;
		public string Nom = "";
		public string Description = "";
		public int Defense;
		public int Protection;
		public int FormationDepart;
		public int NbScenario;
		public int[] Tireur = new int[0];
		public int[] TypeAction = new int[0];
		public int[] Points = new int[0];
		public int[] Duree = new int[0];

		public void Create(int id, string nom, string description, int defense, int protection, int formation_depart)
		{
			this.Id = id;
			this.Nom = nom;
			this.Description = description;
			this.Defense = defense;
			this.Protection = protection;
			this.FormationDepart = formation_depart;
		}

		/// <summary>Loads the NbScenario scenarios of the system, one step of the bar each.</summary>
		public void AjouterScenario(SqlCeConnection connev, ProgressBar barre)
		{
			try
			{
				Tireur = new int[NbScenario];
				TypeAction = new int[NbScenario];
				Points = new int[NbScenario];
				Duree = new int[NbScenario];
				barre.Maximum = NbScenario + 1;
				IDbCommand cmd = new SqlCeCommand("SELECT * FROM Infos_scenarios WHERE id_systeme=@id ORDER BY id_scenario", connev);
				cmd.Parameters.Add(new SqlCeParameter("@id", Id));
				IDataReader reader = cmd.ExecuteReader();
				int i = 0;
				while (reader.Read() && i < NbScenario)
				{
					Tireur[i] = Convert.ToInt32(reader["joueur"]);
					TypeAction[i] = Convert.ToInt32(reader["action"]);
					Points[i] = Convert.ToInt32(reader["points"]);
					Duree[i] = Convert.ToInt32(reader["duree"]);
					i++;
					barre.Value += 1;
				}
				reader.Dispose();
				cmd.Dispose();
			}
			catch (Exception ex)
			{
				calculs.Erreur("Probleme chargement scenarios " + ex.Message);
			}
		}
	}
}
