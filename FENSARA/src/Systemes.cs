using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace FENSARA
{
	/// <summary>
	/// A tactical system (DYN_systemes) with its scenarios (Infos_scenarios of the systems database), each drawn
	/// for the defence DefenseScenario: the attacker of poste Tireur (1 meneur .. 5 pivot) ends the play with
	/// TypeAction (4 shot, 6 drive), a Points-point shot, after Duree milliseconds (one image = 60 ms).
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
		public int[] DefenseScenario = new int[0];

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
				DefenseScenario = new int[NbScenario];
				barre.Maximum = NbScenario + 1;
				IDbCommand cmd = new SqlCeCommand("SELECT * FROM Infos_scenarios WHERE id_systeme=@id ORDER BY numero", connev);
				cmd.Parameters.Add(new SqlCeParameter("@id", Id));
				IDataReader reader = cmd.ExecuteReader();
				int i = 0;
				while (reader.Read() && i < NbScenario)
				{
					DefenseScenario[i] = Convert.ToInt32(reader["defense"]);
					Duree[i] = Convert.ToInt32(reader["maximum"]) * 60;
					// Beyond the three-point line (95 pixels from the basket) the shot is worth 3.
					double dx = Convert.ToInt32(reader["debut_x"]) - Convert.ToInt32(reader["fin_x"]);
					double dy = Convert.ToInt32(reader["debut_y"]) - Convert.ToInt32(reader["fin_y"]);
					Points[i] = Math.Sqrt(dx * dx + dy * dy) > 95 ? 3 : 2;
					// The shooter is the attacker whose action is a shot (4) or a drive (6) in the latest image
					// (images: 38 integers each, x, y, action, info of attackers 1 to 5 first).
					Tireur[i] = 1;
					TypeAction[i] = 4;
					string[] images = Convert.ToString(reader["images"]).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
					for (int im = 0; im < images.Length; im++)
					{
						string[] v = images[im].Split(',');
						for (int a = 0; a < 5 && a * 4 + 2 < v.Length; a++)
						{
							int action = Convert.ToInt32(v[a * 4 + 2]);
							if (action == 4 || action == 6)
							{
								Tireur[i] = a + 1;
								TypeAction[i] = action;
							}
						}
					}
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
