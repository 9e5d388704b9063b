using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace FENSARA
{
	/// <summary>
	/// The play-system editor's controls and the methods its actions call: the player's choice
	/// (panel_actions), the waits with the ball, the writing of the frames into
	/// tactiques/systemes/&lt;name&gt;.xml, the table of the player's actions and the test play.
	/// </summary>
	public partial class new_systeme
	{
		/// <summary>Step of the shot's flight shown by the test play after the last frame.</summary>
		private int TirEncours = 0;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.button_creer = new Button();
			this.button_importer = new Button();
			this.button_charger = new Button();
			this.button_tester = new Button();
			this.groupBox_action = new GroupBox();
			this.button_modifier = new Button();
			this.button_supprimer = new Button();
			this.contextMenuStrip1 = new ContextMenuStrip(this.components);
			this.titre = new Label();
			this.panel_actions = new Panel();
			this.panel_bonus = new Panel();
			this.dataGridView1 = new DataGridView();
			this.action = new DataGridViewTextBoxColumn();
			this.Suppr = new DataGridViewTextBoxColumn();
			this.panel2 = new Panel();
			this.panel1 = new Panel();
			this.trackBar1 = new TrackBar();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.secondes = new Label();
			this.defense = new Label();
			this.panel_systeme = new Panel();
			this.pictureBox1 = new PictureBox();
			this.SuspendLayout();
			// 
			// panel1: Charger, Créer, Importer
			// 
			this.button_charger.Location = new Point(5, 5);
			this.button_charger.Size = new Size(90, 23);
			this.button_charger.MouseDown += new MouseEventHandler(this.Charger_MouseDown);
			this.button_creer.Location = new Point(100, 5);
			this.button_creer.Size = new Size(90, 23);
			this.button_creer.Click += new EventHandler(this.button_creer_Click);
			this.button_importer.Location = new Point(195, 5);
			this.button_importer.Size = new Size(90, 23);
			this.button_importer.MouseDown += new MouseEventHandler(this.button_importer_MouseDown);
			this.panel1.Location = new Point(0, 0);
			this.panel1.Size = new Size(537, 32);
			this.panel1.Controls.Add(this.button_charger);
			this.panel1.Controls.Add(this.button_creer);
			this.panel1.Controls.Add(this.button_importer);
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			// 
			// titre: the system's name until the painted header (Entete) covers it
			// 
			this.titre.AutoSize = true;
			this.titre.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
			this.titre.Location = new Point(5, 40);
			// 
			// groupBox_action: Tester, Modifier, Supprimer and the frame shown (trackBar1, secondes)
			// 
			this.button_tester.Location = new Point(8, 20);
			this.button_tester.Size = new Size(75, 23);
			this.button_tester.Click += new EventHandler(this.button_tester_Click);
			this.button_modifier.Location = new Point(88, 20);
			this.button_modifier.Size = new Size(75, 23);
			this.button_supprimer.Location = new Point(168, 20);
			this.button_supprimer.Size = new Size(75, 23);
			// One more than the last frame (399): the actions move the slider up and back by one.
			this.trackBar1.Maximum = 400;
			this.trackBar1.AutoSize = false;
			this.trackBar1.TickStyle = TickStyle.None;
			this.trackBar1.Location = new Point(250, 17);
			this.trackBar1.Size = new Size(215, 30);
			this.trackBar1.ValueChanged += new EventHandler(this.trackBar1_ValueChanged);
			this.secondes.AutoSize = true;
			this.secondes.Location = new Point(470, 24);
			this.groupBox_action.Location = new Point(5, 70);
			this.groupBox_action.Size = new Size(527, 55);
			this.groupBox_action.Controls.Add(this.button_tester);
			this.groupBox_action.Controls.Add(this.button_modifier);
			this.groupBox_action.Controls.Add(this.button_supprimer);
			this.groupBox_action.Controls.Add(this.trackBar1);
			this.groupBox_action.Controls.Add(this.secondes);
			// One frame every 60 ms, as the waits count them.
			this.timer1.Interval = 60;
			this.timer1.Tick += new EventHandler(this.timer1_Tick);
			// 
			// pictureBox1: the half court, basket on the left at (34, 141); the shapes' canvas goes in it
			// 
			this.pictureBox1.BackColor = Color.BurlyWood;
			this.pictureBox1.Location = new Point(5, 130);
			this.pictureBox1.Size = new Size(300, 290);
			// 
			// panel2: the chosen player's actions (panel_actions), the advice (Conseil), the action's
			// choices (panel_bonus) and the defence faced
			// 
			this.panel_actions.Location = new Point(0, 0);
			this.panel_actions.Size = new Size(220, 130);
			this.panel_actions.BorderStyle = BorderStyle.FixedSingle;
			this.panel_actions.Visible = false;
			this.Conseil.Location = new Point(0, 135);
			this.Conseil.Size = new Size(220, 30);
			this.Conseil.Visible = false;
			this.panel_bonus.Location = new Point(0, 165);
			this.panel_bonus.Size = new Size(220, 75);
			this.defense.AutoSize = true;
			this.defense.Location = new Point(0, 250);
			this.panel2.Location = new Point(312, 130);
			this.panel2.Size = new Size(220, 290);
			this.panel2.Controls.Add(this.panel_actions);
			this.panel2.Controls.Add(this.Conseil);
			this.panel2.Controls.Add(this.panel_bonus);
			this.panel2.Controls.Add(this.defense);
			// 
			// dataGridView1: the chosen player's actions, one row each
			// 
			this.action.HeaderText = frmSaisiesBoutons.RM.GetString("NEWSYS_AC");
			this.action.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.action.Name = "action";
			// No code of the editor deletes an action, so this column stays hidden.
			this.Suppr.Name = "Suppr";
			this.Suppr.Visible = false;
			this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] { this.action, this.Suppr });
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.ReadOnly = true;
			this.dataGridView1.RowHeadersVisible = false;
			this.dataGridView1.Location = new Point(5, 428);
			this.dataGridView1.Size = new Size(527, 104);
			// 
			// panel_systeme: the entry form of a new system (button_creer_Click fills it), over the court
			// 
			this.panel_systeme.BorderStyle = BorderStyle.FixedSingle;
			this.panel_systeme.Location = new Point(5, 130);
			this.panel_systeme.Size = new Size(527, 290);
			// 
			// new_systeme
			// 
			this.Controls.Add(this.panel_systeme);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.titre);
			this.Controls.Add(this.groupBox_action);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.dataGridView1);
			this.Name = "new_systeme";
			this.Size = new Size(537, 537);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void Meneur_clic(object sender, EventArgs e)
		{
			Choisir_Joueur(1);
		}

		private void Arriere_clic(object sender, EventArgs e)
		{
			Choisir_Joueur(2);
		}

		private void Ailier_clic(object sender, EventArgs e)
		{
			Choisir_Joueur(3);
		}

		private void Interieur_clic(object sender, EventArgs e)
		{
			Choisir_Joueur(4);
		}

		private void Pivot_clic(object sender, EventArgs e)
		{
			Choisir_Joueur(5);
		}

		/// <summary>
		/// Makes the clicked attacker the chosen player: panel_actions offers his actions, the slider
		/// shows his last frame and the table his actions.
		/// </summary>
		private void Choisir_Joueur(int joueur)
		{
			JoueurChoisi = joueur;
			timer1.Enabled = false;
			panel_actions.Controls.Clear();
			panel_bonus.Controls.Clear();
			string[] textes = new string[] { "NEWSYS_PENETRATION", "NEWSYS_TIR", "NEWSYS_ECRAN", "NEWSYS_ATTENTE" };
			EventHandler[] actions = new EventHandler[] { Penetration_Tir, Action_Tir, Faire_Ecran, Attendre_avec_ballon };
			for (int i = 0; i < textes.Length; i++)
			{
				Button bouton = new Button();
				bouton.Text = FENSARA.frmSaisiesBoutons.RM.GetString(textes[i]);
				bouton.Location = new Point(10, 8 + 30 * i);
				bouton.Width = 198;
				bouton.Click += actions[i];
				panel_actions.Controls.Add(bouton);
			}
			panel_actions.Visible = true;
			Conseil.Text = FENSARA.frmSaisiesBoutons.RM.GetString("NEWSYS_NEWACTION");
			Conseil.Visible = true;
			trackBar1.Value = Joueurs[joueur].encours;
			RemplirTableau();
		}

		/// <summary>
		/// Wait with the ball for the time chosen in Attendre_avec_ballon: the player holds still
		/// for one frame every 60 ms (Action 5) and the ball stays with him; in individual defence
		/// his defender waits as long.
		/// </summary>
		private void Listeattente_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ComboBox cb = (ComboBox)sender;
			int temps = (cb.SelectedIndex + 1) * 500;
			int iteration = Convert.ToInt32(System.Math.Ceiling(temps / 60.0));
			int xdebut = Joueurs[JoueurChoisi].X[Joueurs[JoueurChoisi].encours];
			int ydebut = Joueurs[JoueurChoisi].Y[Joueurs[JoueurChoisi].encours];

			for (int increment = 1; increment <= iteration; increment++)
			{
				Joueurs[JoueurChoisi].encours++;
				if (Joueurs[JoueurChoisi].encours > 399)
				{
					Joueurs[JoueurChoisi].encours = 399;
				}
				else if (Joueurs[JoueurChoisi].Action[Joueurs[JoueurChoisi].encours] == 0)
				{
					Joueurs[JoueurChoisi].X[Joueurs[JoueurChoisi].encours] = xdebut;
					Joueurs[JoueurChoisi].Y[Joueurs[JoueurChoisi].encours] = ydebut;
					Joueurs[JoueurChoisi].Info[Joueurs[JoueurChoisi].encours] = 0;
					Joueurs[JoueurChoisi].Action[Joueurs[JoueurChoisi].encours] = 5;
				}
				Joueurs[0].encours++;
				if (Joueurs[0].encours > 399)
				{
					Joueurs[0].encours = 399;
				}
				else
				{
					BalleJoueur[Joueurs[0].encours] = JoueurChoisi;
					Joueurs[0].X[Joueurs[0].encours] = Joueurs[JoueurChoisi].X[Joueurs[JoueurChoisi].encours] - 5;
					Joueurs[0].Y[Joueurs[0].encours] = Joueurs[JoueurChoisi].Y[Joueurs[JoueurChoisi].encours] + 2;
				}
			}
			if (Facea < 2)
			{
				while (Joueurs[JoueurChoisi].encoursD < Joueurs[JoueurChoisi].encours)
				{
					Joueurs[JoueurChoisi].encoursD++;
					Joueurs[JoueurChoisi].XD[Joueurs[JoueurChoisi].encoursD] = Joueurs[JoueurChoisi].XD[Joueurs[JoueurChoisi].encoursD - 1];
					Joueurs[JoueurChoisi].YD[Joueurs[JoueurChoisi].encoursD] = Joueurs[JoueurChoisi].YD[Joueurs[JoueurChoisi].encoursD - 1];
					Joueurs[JoueurChoisi].InfoD[Joueurs[JoueurChoisi].encoursD] = 0;
				}
			}
			Maximum = Joueurs[0].encours;
			Update_xml_Maximum();

			Conseil.Text = FENSARA.frmSaisiesBoutons.RM.GetString("NEWSYS_MAJ") + " ";
			PanelBonus = "";
			panel_bonus.Controls.Clear();
			Update_xml_Joueur(JoueurChoisi, 0);
			trackBar1.Value = Joueurs[JoueurChoisi].encours;
			Conseil.Text = FENSARA.frmSaisiesBoutons.RM.GetString("NEWSYS_NEWACTION");
			RemplirTableau();
		}

		/// <summary>Every ball frame up to the last one has a holder: an empty one is given to joueur.</summary>
		private void VerifierBalleJoueur(int joueur)
		{
			for (int i = 1; i <= Joueurs[0].encours; i++)
			{
				if (BalleJoueur[i] == 0)
				{
					BalleJoueur[i] = joueur;
				}
			}
		}

		/// <summary>
		/// Up to the ball's last frame every attacker has a place: after his last action he stays
		/// where it left him (Action stays 0, so his next action still fills those frames).
		/// </summary>
		private void VerifierPositions()
		{
			for (int j = 1; j <= 5; j++)
			{
				for (int i = Joueurs[j].encours + 1; i <= Maximum; i++)
				{
					Joueurs[j].X[i] = Joueurs[j].X[Joueurs[j].encours];
					Joueurs[j].Y[i] = Joueurs[j].Y[Joueurs[j].encours];
				}
			}
		}

		/// <summary>The chosen player's actions in dataGridView1: one row for each run of frames of one action, with its time.</summary>
		private void RemplirTableau()
		{
			dataGridView1.Rows.Clear();
			Scenario_joueur J = Joueurs[JoueurChoisi];
			int debut = 0;
			for (int i = 1; i <= J.encours + 1; i++)
			{
				if (i > J.encours || J.Action[i] != J.Action[debut])
				{
					string nom = NomAction(J.Action[debut]);
					if (debut > 0)
					{
						nom += " (" + Convert.ToString(System.Math.Round((i - debut) * 0.06, 1)) + "s)";
					}
					if (J.Action[debut] != 0)
					{
						dataGridView1.Rows.Add(nom, "");
					}
					debut = i;
				}
			}
		}

		private string NomAction(int code)
		{
			switch (code)
			{
				case 1:
				case 10:
					return FENSARA.frmSaisiesBoutons.RM.GetString("POSTE_6");
				case 4:
					return FENSARA.frmSaisiesBoutons.RM.GetString("NEWSYS_TIR");
				case 5:
					return FENSARA.frmSaisiesBoutons.RM.GetString("NEWSYS_ATTENTE");
				case 6:
					return FENSARA.frmSaisiesBoutons.RM.GetString("NEWSYS_PENETRATION");
				case 12:
					return FENSARA.frmSaisiesBoutons.RM.GetString("NEWSYS_ECRAN");
			}
			return Convert.ToString(code);
		}

		private string FichierSysteme()
		{
			return "tactiques/systemes/" + NomNouveauSysteme + ".xml";
		}

		/// <summary>The last ball frame, 7th child of information.</summary>
		private void Update_xml_Maximum()
		{
			try
			{
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.Load(FichierSysteme());
				xmlDoc.SelectSingleNode("//information[@id='1']").ChildNodes[6].InnerText = Convert.ToString(Maximum);
				xmlDoc.Save(FichierSysteme());
			}
			catch (Exception ex)
			{
				calculs.Erreur("Update_xml_Maximum " + ex.Message);
			}
		}

		/// <summary>The shot: start x, y and end x, y, the children of Fin.</summary>
		private void Update_xml_Fin(int debutX, int debutY, int finX, int finY)
		{
			try
			{
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.Load(FichierSysteme());
				XmlNodeList fin = xmlDoc.SelectSingleNode("//Fin[@id='1']").ChildNodes;
				fin[0].InnerText = Convert.ToString(debutX);
				fin[1].InnerText = Convert.ToString(debutY);
				fin[2].InnerText = Convert.ToString(finX);
				fin[3].InnerText = Convert.ToString(finY);
				xmlDoc.Save(FichierSysteme());
			}
			catch (Exception ex)
			{
				calculs.Erreur("Update_xml_Fin " + ex.Message);
			}
		}

		private void Update_xml_meneur(int mode)
		{
			Update_xml_Joueur(1, mode);
		}

		private void Update_xml_arriere(int mode)
		{
			Update_xml_Joueur(2, mode);
		}

		private void Update_xml_ailier(int mode)
		{
			Update_xml_Joueur(3, mode);
		}

		private void Update_xml_interieur(int mode)
		{
			Update_xml_Joueur(4, mode);
		}

		private void Update_xml_pivot(int mode)
		{
			Update_xml_Joueur(5, mode);
		}

		/// <summary>
		/// Writes the frames from the second on (milliseconde id 2 = index 1), making the missing
		/// ones from the first: the poste's x, y, action, info and his defender's x, y, info; with
		/// mode 0 (an action with the ball) also the ball's x, y, holder and the other players.
		/// </summary>
		private void Update_xml_Joueur(int poste, int mode)
		{
			try
			{
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.Load(FichierSysteme());
				Dictionary<string, XmlNode> images = new Dictionary<string, XmlNode>();
				foreach (XmlNode image in xmlDoc.SelectNodes("//milliseconde"))
				{
					images[image.Attributes["id"].Value] = image;
				}
				XmlNode premiere = images["1"];
				int fin = 0;
				for (int j = 0; j <= 5; j++)
				{
					fin = System.Math.Max(fin, System.Math.Max(Joueurs[j].encours, Joueurs[j].encoursD));
				}
				for (int i = 1; i <= fin; i++)
				{
					XmlNode image;
					if (!images.TryGetValue(Convert.ToString(i + 1), out image))
					{
						image = premiere.CloneNode(true);
						image.Attributes["id"].Value = Convert.ToString(i + 1);
						foreach (XmlNode valeur in image.ChildNodes)
						{
							valeur.InnerText = "0";
						}
						premiere.ParentNode.AppendChild(image);
					}
					XmlNodeList v = image.ChildNodes;
					for (int j = 1; j <= 5; j++)
					{
						if (j == poste || mode == 0)
						{
							v[(j - 1) * 4].InnerText = Convert.ToString(Joueurs[j].X[i]);
							v[(j - 1) * 4 + 1].InnerText = Convert.ToString(Joueurs[j].Y[i]);
							v[(j - 1) * 4 + 2].InnerText = Convert.ToString(Joueurs[j].Action[i]);
							v[(j - 1) * 4 + 3].InnerText = Convert.ToString(Joueurs[j].Info[i]);
							v[23 + (j - 1) * 3].InnerText = Convert.ToString(Joueurs[j].XD[i]);
							v[24 + (j - 1) * 3].InnerText = Convert.ToString(Joueurs[j].YD[i]);
							v[25 + (j - 1) * 3].InnerText = Convert.ToString(Joueurs[j].InfoD[i]);
						}
					}
					if (mode == 0)
					{
						v[20].InnerText = Convert.ToString(Joueurs[0].X[i]);
						v[21].InnerText = Convert.ToString(Joueurs[0].Y[i]);
						v[22].InnerText = Convert.ToString(BalleJoueur[i]);
					}
				}
				xmlDoc.Save(FichierSysteme());
			}
			catch (Exception ex)
			{
				calculs.Erreur("Update_xml " + poste + " " + ex.Message);
			}
		}

		/// <summary>Shows frame trackBar1.Value: each player at his place of that frame, or of his last one.</summary>
		private void trackBar1_ValueChanged(object sender, EventArgs e)
		{
			int image = trackBar1.Value;
			for (int j = 1; j <= 5; j++)
			{
				int k = System.Math.Min(image, Joueurs[j].encours);
				Joueurs[j].j.Location = new Point(Joueurs[j].X[k], Joueurs[j].Y[k]);
				Joueurs[j].Affichage.Location = new Point(Joueurs[j].X[k] + pictureBox1.Location.X + 7, Joueurs[j].Y[k] + pictureBox1.Location.Y + 4);
				k = System.Math.Min(image, Joueurs[j].encoursD);
				Joueurs[j].jD.Location = new Point(Joueurs[j].XD[k], Joueurs[j].YD[k]);
			}
			int b = System.Math.Min(image, Joueurs[0].encours);
			Joueurs[0].j.Size = new Size(12, 12);
			Joueurs[0].j.Location = new Point(Joueurs[0].X[b], Joueurs[0].Y[b]);
			secondes.Text = Convert.ToString(System.Math.Round(image * 0.06, 2)) + "s";
		}

		/// <summary>Plays the system: frame after frame up to the last ball frame, then the shot.</summary>
		private void button_tester_Click(object sender, EventArgs e)
		{
			timer1.Enabled = false;
			TirEncours = 0;
			trackBar1.Value = 0;
			timer1.Enabled = true;
		}

		/// <summary>
		/// One frame of the test play; after the last ball frame, the ball flies from Debut to Fin
		/// at BalleNormale a frame, growing and shrinking as Taille_Balle gives over the flight.
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e)
		{
			if (trackBar1.Value < Maximum)
			{
				trackBar1.Value += 1;
				return;
			}
			double distance = System.Math.Sqrt((Fin_x - Debut_x) * (Fin_x - Debut_x) + (Fin_y - Debut_y) * (Fin_y - Debut_y));
			int iteration = Convert.ToInt32(System.Math.Ceiling(distance / BalleNormale));
			TirEncours++;
			if (TirEncours > iteration)
			{
				timer1.Enabled = false;
				TirEncours = 0;
				return;
			}
			double part = (double)TirEncours / iteration;
			int taille = Taille_Balle(Convert.ToInt32(part * 100));
			Joueurs[0].j.Size = new Size(taille, taille);
			Joueurs[0].j.Location = new Point(Debut_x + Convert.ToInt32(part * (Fin_x - Debut_x)), Debut_y + Convert.ToInt32(part * (Fin_y - Debut_y)));
		}
	}
}
