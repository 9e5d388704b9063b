/*
 * Fills a nationality list from DYN_pays and a league list from DYN_championnat when the screen is
 * built. Each combo has a parallel list of ids, so a display index maps back to a database id.
 * Choosing a league reloads its teams, and choosing a team writes its id into the hidden label
 * id_equip. Because Corres is static, it holds the nationality order of the most recently built
 * screen. Every query opens its own connection on info_db, and errors are reported by
 * calculs.Erreur without closing the screen.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Windows.Forms;

namespace FENSARA
{
	/// <summary>
	/// The new-career screen: a league and one of its teams, then the coach's surname, first name,
	/// birth date and nationality. The window attaches valider to valider_choix_equipe.
	/// </summary>
	public class choisir_equipe : UserControl
	{
		// Position dans comboBox1 -> DYN_pays.id
		public static int[] Corres;
		// Le pays du championnat choisi
		public int PaysId;
		/// <summary>
		/// Hidden; it holds "0" until a team is selected, then that team's id as text.
		/// </summary>
		public Label id_equip;
		public Label nom_new_coach;
		public Label prenom_new_coach;
		public Label date_naissance_new_coach;
		public Label nationalite_new_coach;
		public TextBox textbox_nom_new_coach;
		public TextBox textbox_prenom_new_coach;
		public ComboBox date_naissance_jour_new_coach;
		public ComboBox date_naissance_mois_new_coach;
		public ComboBox date_naissance_annee_new_coach;
		public ComboBox comboBox1;
		public ProgressBar progressBar1;
		public Button valider;
		private Label label_championnat;
		private Label label_equipe;
		private ComboBox comboBox_championnat;
		private ListBox listBox_equipe;
		/// <summary>
		/// IdChampionnat, PaysChampionnat and IdEquipe stay aligned by index with the items of
		/// comboBox_championnat and listBox_equipe.
		/// </summary>
		private List<int> IdChampionnat = new List<int>();
		private List<int> PaysChampionnat = new List<int>();
		private List<int> IdEquipe = new List<int>();
		private string info_db;

		public choisir_equipe(string info_db)
		{
			InitializeComponent();
			this.info_db = info_db;
			label_championnat.Text = frmSaisiesBoutons.RM.GetString("SOUS_MENU_CHAMP");
			nom_new_coach.Text = frmSaisiesBoutons.RM.GetString("NOM_NEW_COACH");
			prenom_new_coach.Text = frmSaisiesBoutons.RM.GetString("PRENOM_NEW_COACH");
			date_naissance_new_coach.Text = frmSaisiesBoutons.RM.GetString("DATE_NAISSANCE_NEW_COACH");
			nationalite_new_coach.Text = frmSaisiesBoutons.RM.GetString("NATIONALITE_NEW_COACH");
			valider.Text = frmSaisiesBoutons.RM.GetString("VALIDER");
			// The day list offers 1 to 31 whatever month is picked.
			for (int i = 1; i <= 31; i++)
				date_naissance_jour_new_coach.Items.Add(i);
			for (int i = 1; i <= 12; i++)
				date_naissance_mois_new_coach.Items.Add(i);
			// Years run from 1992 down to 1940, most recent first.
			for (int i = 1992; i >= 1940; i--)
				date_naissance_annee_new_coach.Items.Add(i);
			try
			{
				SqlCeConnection con = new SqlCeConnection(info_db);
				con.Open();
				// Les nationalités, dans l'ordre des pays que lit valider_choix_equipe
				SqlCeCommand cmd = new SqlCeCommand("SELECT id,abreviation FROM DYN_pays ORDER BY nom_pays ASC", con);
				IDataReader reader = cmd.ExecuteReader();
				List<int> pays = new List<int>();
				while (reader.Read())
				{
					pays.Add(Convert.ToInt32(reader["id"]));
					// The shown name is the resource string "NATION_" followed by the country's
					// abbreviation, in the same order as the ids in pays.
					comboBox1.Items.Add(frmSaisiesBoutons.RM.GetString("NATION_" + Convert.ToString(reader["abreviation"])));
				}
				reader.Dispose();
				Corres = pays.ToArray();
				cmd = new SqlCeCommand("SELECT DYN_championnat.id, nom_championnat, championnat_pays, abreviation FROM DYN_championnat, DYN_pays WHERE DYN_pays.id=DYN_championnat.championnat_pays ORDER BY nom_pays ASC, division ASC", con);
				reader = cmd.ExecuteReader();
				while (reader.Read())
				{
					IdChampionnat.Add(Convert.ToInt32(reader["id"]));
					PaysChampionnat.Add(Convert.ToInt32(reader["championnat_pays"]));
					// Leagues are sorted by country name, then by division.
					comboBox_championnat.Items.Add(frmSaisiesBoutons.RM.GetString("PAYS_" + Convert.ToString(reader["abreviation"])) + " - " + Convert.ToString(reader["nom_championnat"]));
				}
				reader.Dispose();
				con.Close();
			}
			catch (Exception ex)
			{
				calculs.Erreur("Choix de l'équipe" + ex.Message);
			}
			// Selecting the first league fires comboBox_championnat_SelectedIndexChanged, which
			// loads its teams; this is skipped when no league was read.
			if (comboBox_championnat.Items.Count > 0)
				comboBox_championnat.SelectedIndex = 0;
		}

		// Les équipes du championnat choisi ; la première est choisie d'office
		private void comboBox_championnat_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The items and their ids are cleared together so that they stay aligned.
			listBox_equipe.Items.Clear();
			IdEquipe.Clear();
			// Records the country of the chosen league as read from the parallel list.
			PaysId = PaysChampionnat[comboBox_championnat.SelectedIndex];
			try
			{
				SqlCeConnection con = new SqlCeConnection(info_db);
				con.Open();
				SqlCeCommand cmd = new SqlCeCommand("SELECT id_equipe, nom_court_equipe FROM DYN_equipe WHERE championnat_id=@champ ORDER BY nom_court_equipe ASC", con);
				cmd.Parameters.AddWithValue("@champ", IdChampionnat[comboBox_championnat.SelectedIndex]);
				IDataReader reader = cmd.ExecuteReader();
				while (reader.Read())
				{
					IdEquipe.Add(Convert.ToInt32(reader["id_equipe"]));
					listBox_equipe.Items.Add(Convert.ToString(reader["nom_court_equipe"]));
				}
				reader.Dispose();
				con.Close();
			}
			catch (Exception ex)
			{
				calculs.Erreur("Equipes du championnat" + ex.Message);
			}
			// Selecting the first team fills id_equip at once, so a valid id is set whenever the
			// league has teams.
			if (listBox_equipe.Items.Count > 0)
				listBox_equipe.SelectedIndex = 0;
		}

		private void listBox_equipe_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Clearing the list can fire this handler with index -1, which is skipped.
			if (listBox_equipe.SelectedIndex > -1)
				id_equip.Text = Convert.ToString(IdEquipe[listBox_equipe.SelectedIndex]);
		}

		/// <summary>
		/// Attaches the two selection handlers, so the constructor's SelectedIndex assignment
		/// triggers them.
		/// </summary>
		private void InitializeComponent()
		{
			this.label_championnat = new System.Windows.Forms.Label();
			this.comboBox_championnat = new System.Windows.Forms.ComboBox();
			this.label_equipe = new System.Windows.Forms.Label();
			this.listBox_equipe = new System.Windows.Forms.ListBox();
			this.id_equip = new System.Windows.Forms.Label();
			this.nom_new_coach = new System.Windows.Forms.Label();
			this.textbox_nom_new_coach = new System.Windows.Forms.TextBox();
			this.prenom_new_coach = new System.Windows.Forms.Label();
			this.textbox_prenom_new_coach = new System.Windows.Forms.TextBox();
			this.date_naissance_new_coach = new System.Windows.Forms.Label();
			this.date_naissance_jour_new_coach = new System.Windows.Forms.ComboBox();
			this.date_naissance_mois_new_coach = new System.Windows.Forms.ComboBox();
			this.date_naissance_annee_new_coach = new System.Windows.Forms.ComboBox();
			this.nationalite_new_coach = new System.Windows.Forms.Label();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.valider = new System.Windows.Forms.Button();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			// 
			// label_championnat
			// 
			this.label_championnat.Location = new System.Drawing.Point(20, 13);
			this.label_championnat.Size = new System.Drawing.Size(170, 20);
			// 
			// comboBox_championnat
			// 
			this.comboBox_championnat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_championnat.Location = new System.Drawing.Point(200, 10);
			this.comboBox_championnat.Size = new System.Drawing.Size(300, 21);
			this.comboBox_championnat.SelectedIndexChanged += new System.EventHandler(this.comboBox_championnat_SelectedIndexChanged);
			// 
			// label_equipe
			// 
			this.label_equipe.Location = new System.Drawing.Point(20, 43);
			this.label_equipe.Size = new System.Drawing.Size(170, 20);
			this.label_equipe.Text = "Équipe";
			// 
			// listBox_equipe
			// 
			this.listBox_equipe.Location = new System.Drawing.Point(200, 40);
			this.listBox_equipe.Size = new System.Drawing.Size(300, 160);
			this.listBox_equipe.SelectedIndexChanged += new System.EventHandler(this.listBox_equipe_SelectedIndexChanged);
			// 
			// id_equip : l'id de l'équipe choisie
			// 
			this.id_equip.Text = "0";
			this.id_equip.Visible = false;
			// 
			// nom_new_coach, textbox_nom_new_coach
			// 
			this.nom_new_coach.Location = new System.Drawing.Point(20, 218);
			this.nom_new_coach.Size = new System.Drawing.Size(170, 20);
			this.textbox_nom_new_coach.Location = new System.Drawing.Point(200, 215);
			this.textbox_nom_new_coach.Size = new System.Drawing.Size(200, 20);
			// 
			// prenom_new_coach, textbox_prenom_new_coach
			// 
			this.prenom_new_coach.Location = new System.Drawing.Point(20, 248);
			this.prenom_new_coach.Size = new System.Drawing.Size(170, 20);
			this.textbox_prenom_new_coach.Location = new System.Drawing.Point(200, 245);
			this.textbox_prenom_new_coach.Size = new System.Drawing.Size(200, 20);
			// 
			// date_naissance_new_coach : jour, mois, année
			// 
			this.date_naissance_new_coach.Location = new System.Drawing.Point(20, 278);
			this.date_naissance_new_coach.Size = new System.Drawing.Size(170, 20);
			this.date_naissance_jour_new_coach.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.date_naissance_jour_new_coach.Location = new System.Drawing.Point(200, 275);
			this.date_naissance_jour_new_coach.Size = new System.Drawing.Size(50, 21);
			this.date_naissance_mois_new_coach.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.date_naissance_mois_new_coach.Location = new System.Drawing.Point(255, 275);
			this.date_naissance_mois_new_coach.Size = new System.Drawing.Size(50, 21);
			this.date_naissance_annee_new_coach.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.date_naissance_annee_new_coach.Location = new System.Drawing.Point(310, 275);
			this.date_naissance_annee_new_coach.Size = new System.Drawing.Size(70, 21);
			// 
			// nationalite_new_coach, comboBox1
			// 
			this.nationalite_new_coach.Location = new System.Drawing.Point(20, 308);
			this.nationalite_new_coach.Size = new System.Drawing.Size(170, 20);
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.Location = new System.Drawing.Point(200, 305);
			this.comboBox1.Size = new System.Drawing.Size(200, 21);
			// 
			// valider
			// 
			this.valider.Location = new System.Drawing.Point(200, 345);
			this.valider.Size = new System.Drawing.Size(120, 30);
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(200, 390);
			this.progressBar1.Size = new System.Drawing.Size(300, 23);
			this.progressBar1.Visible = false;
			// 
			// choisir_equipe
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.label_championnat);
			this.Controls.Add(this.comboBox_championnat);
			this.Controls.Add(this.label_equipe);
			this.Controls.Add(this.listBox_equipe);
			this.Controls.Add(this.id_equip);
			this.Controls.Add(this.nom_new_coach);
			this.Controls.Add(this.textbox_nom_new_coach);
			this.Controls.Add(this.prenom_new_coach);
			this.Controls.Add(this.textbox_prenom_new_coach);
			this.Controls.Add(this.date_naissance_new_coach);
			this.Controls.Add(this.date_naissance_jour_new_coach);
			this.Controls.Add(this.date_naissance_mois_new_coach);
			this.Controls.Add(this.date_naissance_annee_new_coach);
			this.Controls.Add(this.nationalite_new_coach);
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.valider);
			this.Controls.Add(this.progressBar1);
			this.Name = "choisir_equipe";
			this.Size = new System.Drawing.Size(537, 430);
			this.ResumeLayout(false);
		}
	}
}
