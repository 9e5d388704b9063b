/*
 * Lets the user create a new tactical system from base.xml. button_creer_Click builds an entry
 * form in panel_systeme, and that form's handlers copy the name, description, starting formation
 * and defense choice into fields as the user types or picks. ValiderCreation checks those fields
 * and copies base.xml under a name not yet used in tactiques/systemes. It then writes the header
 * values and the starting coordinates from the STA_tactiques row into the copy, and inserts a
 * DYN_systemes row whose id is kept in Ids. Unless the copy fails, the per-player arrays are then
 * reset and Charger_Systeme is called, so the fields above form the state shared between the entry
 * form and validation.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;

using FENSARA;
using System.Data.SqlServerCe;
using Microsoft.VisualBasic.PowerPacks;

namespace FENSARA
{
	public partial class new_systeme : UserControl
	{
		/// <summary>
		/// Starts at 0 and is set to 1 by ValiderCreation only after the base file has been copied
		/// and the header banner built; nothing in this code sets it back.
		/// </summary>
		public int XML_On = 0;

		//contrôles
		private System.ComponentModel.IContainer components;
		private Button button_creer;
		private Button button_importer;
		private Button button_charger;
		private Button button_tester;
		private GroupBox groupBox_action;
		private Button button_modifier;
		private Button button_supprimer;
		private ContextMenuStrip contextMenuStrip1;
		private Label titre;
		private Panel panel_actions;
		private Panel panel_bonus;
		private DataGridView dataGridView1;
		private Panel panel2;
		private Panel panel1;
		private TrackBar trackBar1;
		private System.Windows.Forms.Timer timer1;
		private Label secondes;
		private Label defense;
		private Panel panel_systeme;
		public PictureBox pictureBox1;
		private DataGridViewTextBoxColumn action;
		private DataGridViewTextBoxColumn Suppr;

		/// <summary>
		/// Field initializers, including the frmSaisiesBoutons.RM lookups that fill ListeDefense,
		/// run before this body, so the resource manager must be ready before the control is
		/// constructed.
		/// </summary>
		public new_systeme()
		{

			InitializeComponent();
			System.GC.Collect();

			button_charger.Text = FENSARA.frmSaisiesBoutons.RM.GetString("NEWSYS_CHARGER");
			button_creer.Text = FENSARA.frmSaisiesBoutons.RM.GetString("NEWSYS_CREER");
			button_importer.Text = FENSARA.frmSaisiesBoutons.RM.GetString("NEWSYS_IMPORTER");
			button_tester.Text = FENSARA.frmSaisiesBoutons.RM.GetString("NEWSYS_TESTER");
			groupBox_action.Text = FENSARA.frmSaisiesBoutons.RM.GetString("NEWSYS_AC");
			button_modifier.Text = FENSARA.frmSaisiesBoutons.RM.GetString("NEWSYS_MODIFIER");
			button_supprimer.Text = FENSARA.frmSaisiesBoutons.RM.GetString("NEWSYS_SUPPRIMER");

			// Fills all six Joueurs slots (0 to 5), which later code indexes directly without null
			// checks; slots 1 to 5 receive starting actions below, and slot 0 is only reset
			// elsewhere.
			for (int l = 0; l <= 5; l++)
			{

				Joueurs[l] = new Scenario_joueur();
			}
			BalleJoueur[0] = 1;
			//les index positions joueurs prennent la valeur 1
			Joueurs[1].Action[0] = 1;
			//le joueur1 fait l'action1 = one-two 1°passe
			Joueurs[2].Action[0] = 10;
			Joueurs[3].Action[0] = 10;
			Joueurs[4].Action[0] = 10;
			Joueurs[5].Action[0] = 10;
			secondes.Text = "";
			defense.Text = "";
			// The entry panel stays hidden until button_creer_Click opens it.
			panel_systeme.Visible = false;
		}


		//variables
		public string NomNouveauSysteme = "";
		public string LastName = "";
		public string DescriptionNouveauSysteme = "";
		/// <summary>
		/// -1 means no formation is picked yet. FormationDepartChanged stores the combo index, and
		/// ValiderCreation reads STA_tactiques row IdFormationDepart + 1 and stores the index
		/// itself in DYN_systemes.
		/// </summary>
		public int IdFormationDepart = -1;
		/// <summary>
		/// Index into ListeDefense, or -1 until a defense is picked. ValiderCreation chooses the
		/// defenders' placement from it: 0 and 1 copy the formation row's defenders, 2 and 5 use
		/// Zone_2_3, 3 uses Zone_3_2 and 4 uses Zone_1_3_1.
		/// </summary>
		public int Facea = -1;
		public string PanelBonus = "";
		public int MemoireVitesse = 2;
		public Button Supprimer = new Button();
		public ShapeContainer canvas;
		public Label Conseil = new Label();
		public Label Entete = new Label();
		private int EcranAttente = 7;
		public double BalleLente = 5.138888889;
		public double BalleNormale = 6.65;
		public double BalleRapide = 8.16111111;
		public int NbAction = 0;
		public int ActionChoisie = 0;
		public int JoueurChoisi = 0;
		public int Scenario = 0;
		public int Protection = 0;
		public int Maximum = 0;
		/// <summary>
		/// Has 400 entries; ValiderCreation replaces it with a fresh array and sets index 0 back to
		/// 1, just as the constructor does.
		/// </summary>
		public int[] BalleJoueur = new int[400];

		public int Fin_x = 0;
		public int Fin_y = 0;
		public int Debut_x = 0;
		public int Debut_y = 0;
		public int DeplacementFonction = 0;

		//liste des joueurs du scenario

		public Scenario_joueur[] Joueurs = new Scenario_joueur[6];

		/// <summary>
		/// Set by ValiderCreation to the highest id in DYN_systemes, read right after the new
		/// system's row is inserted.
		/// </summary>
		public int Ids = 0;
		//valeurs des différentes face défensives

		private string[] ListeDefense = new string[] {FENSARA.frmSaisiesBoutons.RM.GetString("NEWSYS_INDIV_DEMI"),
			FENSARA.frmSaisiesBoutons.RM.GetString("NEWSYS_INDIV_TOUT"),
			FENSARA.frmSaisiesBoutons.RM.GetString("NEWSYS_ZONE_23"),
			FENSARA.frmSaisiesBoutons.RM.GetString("NEWSYS_ZONE_32"),
			FENSARA.frmSaisiesBoutons.RM.GetString("NEWSYS_ZONE_131"),
			FENSARA.frmSaisiesBoutons.RM.GetString("ZONE_PRESS")};

		/// <summary>
		/// Facea and IdFormationDepart go back to -1, so Valider is refused until both combos are
		/// picked again. NomNouveauSysteme is not cleared here and keeps its last value until the
		/// new name box raises TextChanged.
		/// </summary>
		private void button_creer_Click(object sender, EventArgs e)
		{
			//ouvre le panel de saisie du nom du nouveau systeme
			panel_systeme.Visible = true;
			// The timer is stopped while the user fills in the form.
			timer1.Enabled = false;

			//variables de la saisie
			Facea = -1;
			IdFormationDepart = -1;
			DescriptionNouveauSysteme = "";

			Conseil.Visible = false;
			panel_systeme.BringToFront();
			// The entry form is rebuilt from scratch on each click. Controls and handlers from an
			// earlier click are disposed with it, and so are the labels' fonts.
			calculs.ViderConteneur(panel_systeme);
			panel_systeme.Controls.Clear();

			Label LabelTitre = new Label();
			LabelTitre.Text = FENSARA.frmSaisiesBoutons.RM.GetString("NEWSYS_CREER_TITRE");

			LabelTitre.Font = new Font("Microsoft SANS SERIF", 12, FontStyle.Bold);
			LabelTitre.Location = new Point(5, 5);
			LabelTitre.AutoSize = true;
			panel_systeme.Controls.Add(LabelTitre);

			Label LabelNomSysteme = new Label();
			LabelNomSysteme.Font = new Font("Microsoft SANS Serif", 9, FontStyle.Regular);
			LabelNomSysteme.Text = FENSARA.frmSaisiesBoutons.RM.GetString("NEWSYS_NOM_SYSTEME");
			LabelNomSysteme.AutoSize = true;
			LabelNomSysteme.Location = new Point(15, 30);
			panel_systeme.Controls.Add(LabelNomSysteme);

			// The five players' display labels are blanked while the form is open; FonctionAnnuler
			// restores them only when a name is held.
			Joueurs[1].Affichage.Text = "";
			Joueurs[2].Affichage.Text = "";
			Joueurs[3].Affichage.Text = "";
			Joueurs[4].Affichage.Text = "";
			Joueurs[5].Affichage.Text = "";

			TextBox NomSysteme = new TextBox();
			// The box starts 5 pixels to the right of the label's width, on the same row.
			NomSysteme.Location = new Point(LabelNomSysteme.Location.X + 5 + LabelNomSysteme.Width, LabelNomSysteme.Location.Y);
			NomSysteme.Width = 200;
			NomSysteme.TextChanged += this.NomSysteme_TextChanged;
			panel_systeme.Controls.Add(NomSysteme);

			Label LabelDescription = new Label();
			LabelDescription.Font = new Font("Microsoft SANS Serif", 9, FontStyle.Regular);
			LabelDescription.Text = FENSARA.frmSaisiesBoutons.RM.GetString("NEWSYS_DESCRIPTION");
			LabelDescription.AutoSize = true;
			// Each following row sits 6 pixels below the control above it.
			LabelDescription.Location = new Point(LabelNomSysteme.Location.X, LabelNomSysteme.Location.Y + 6 + LabelNomSysteme.Height);
			panel_systeme.Controls.Add(LabelDescription);

			RichTextBox BoxDescription = new RichTextBox();
			BoxDescription.Width = 200;
			BoxDescription.TextChanged += this.BoxDescription_TextChanged;
			BoxDescription.Location = new Point(NomSysteme.Location.X, LabelDescription.Location.Y);
			panel_systeme.Controls.Add(BoxDescription);

			Label LabelFormation = new Label();
			LabelFormation.Font = new Font("Microsoft SANS Serif", 9, FontStyle.Regular);
			LabelFormation.Text = FENSARA.frmSaisiesBoutons.RM.GetString("NEWSYS_FORMATION");
			LabelFormation.AutoSize = true;
			LabelFormation.Location = new Point(LabelDescription.Location.X, LabelDescription.Location.Y + 6 + BoxDescription.Height);
			panel_systeme.Controls.Add(LabelFormation);

			ComboBox ChoixFormation = new ComboBox();
			ChoixFormation.Items.Clear();
			// Item order sets IdFormationDepart: the first item gives 0 and the second gives 1.
			string[] chaine1 = new string[] {FENSARA.frmSaisiesBoutons.RM.GetString("TACTIQUE_FORMATION_MODERNE"),
				FENSARA.frmSaisiesBoutons.RM.GetString("TACTIQUE_FORMATION_1")};
			ChoixFormation.Items.AddRange(chaine1);
			ChoixFormation.SelectedIndexChanged += this.FormationDepartChanged;
			ChoixFormation.Location = new Point(BoxDescription.Location.X, BoxDescription.Location.Y + BoxDescription.Height + 6);
			panel_systeme.Controls.Add(ChoixFormation);

			Label LabelDefense = new Label();
			LabelDefense.Font = new Font("Microsoft SANS Serif", 9, FontStyle.Regular);
			LabelDefense.Text = FENSARA.frmSaisiesBoutons.RM.GetString("NEWSYS_FACE");
			LabelDefense.AutoSize = true;
			LabelDefense.Location = new Point(LabelDescription.Location.X, LabelFormation.Location.Y + 6 + LabelFormation.Height);
			panel_systeme.Controls.Add(LabelDefense);

			ComboBox ChoixDefense = new ComboBox();
			ChoixDefense.Items.Clear();
			// ListeDefense order is the Facea value that ValiderCreation branches on, so
			// reordering it changes which defensive placement each entry gets.
			ChoixDefense.Items.AddRange(ListeDefense);
			ChoixDefense.SelectedIndexChanged += this.TypeDefense_SelectedIndexChanged;
			ChoixDefense.Location = new Point(ChoixFormation.Location.X, ChoixFormation.Location.Y + ChoixFormation.Height + 6);
			panel_systeme.Controls.Add(ChoixDefense);

			//Bouton pour sauvegarder toutes les infos de base
			//si ok, créer le dossier et créer le smsystème à partir d'un système de base
			Button Annuler = new Button();
			Annuler.Text = FENSARA.frmSaisiesBoutons.RM.GetString("NEWSYS_ANNULER");
			// Annuler sits 5 pixels in from the panel's right edge, and Valider is placed directly
			// under it with a 5-pixel gap.
			Annuler.Location = new Point(panel_systeme.Width - 5 - Annuler.Width, 10);
			Annuler.Click += this.FonctionAnnuler;
			panel_systeme.Controls.Add(Annuler);

			Button Valider = new Button();
			Valider.Text = FENSARA.frmSaisiesBoutons.RM.GetString("NEWSYS_VALIDER");
			Valider.Location = new Point(Annuler.Location.X, Annuler.Location.Y + Annuler.Height + 5);
			Valider.Click += this.ValiderCreation;
			panel_systeme.Controls.Add(Valider);
		}

		/// <summary>
		/// Every keystroke overwrites NomNouveauSysteme, so the field always holds the box's
		/// current text.
		/// </summary>
		private void NomSysteme_TextChanged(object sender, EventArgs e)
		{
			TextBox Box = (TextBox)sender;
			NomNouveauSysteme = Box.Text;
		}

		private void BoxDescription_TextChanged(System.Object sender, System.EventArgs e)
		{
			RichTextBox Box = (RichTextBox)sender;
			DescriptionNouveauSysteme = Box.Text;
		}

		/// <summary>
		/// Hides the form without creating anything. Because NomNouveauSysteme survives from
		/// earlier entries, the position labels may be restored even when the current box is empty.
		/// </summary>
		private void FonctionAnnuler(object sender, EventArgs e)
		{
			panel_systeme.Visible = false;
			if (NomNouveauSysteme.Length > 0)
			{
				Joueurs[1].Affichage.Text = FENSARA.frmSaisiesBoutons.RM.GetString("POSTE_1");
				Joueurs[2].Affichage.Text = FENSARA.frmSaisiesBoutons.RM.GetString("POSTE_2");
				Joueurs[3].Affichage.Text = FENSARA.frmSaisiesBoutons.RM.GetString("POSTE_3");
				Joueurs[4].Affichage.Text = FENSARA.frmSaisiesBoutons.RM.GetString("POSTE_4");
				Joueurs[5].Affichage.Text = FENSARA.frmSaisiesBoutons.RM.GetString("POSTE_5");
			}
			Conseil.Visible = false;
		}

		/// <summary>
		/// A SelectedIndex of -1 is ignored, so an earlier choice stays in place.
		/// </summary>
		private void FormationDepartChanged(System.Object sender, System.EventArgs e)
		{
			ComboBox Box = (ComboBox)sender;
			if (Box.SelectedIndex >= 0)
				IdFormationDepart = Box.SelectedIndex;
		}
		/// <summary>
		/// Same rule as for the formation: a SelectedIndex of -1 does not overwrite Facea.
		/// </summary>
		private void TypeDefense_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			ComboBox Box = (ComboBox)sender;
			if (Box.SelectedIndex >= 0)
				Facea = Box.SelectedIndex;
		}

		//enregistrement des choix dans le fichier XML du nom et de la face
		private void ValiderCreation(System.Object sender, System.EventArgs e)
		{

			//ouvre, saisit les infos et enregistre le fichier XML
			if (NomNouveauSysteme.Length > 2 & IdFormationDepart >= 0 & Facea >= 0)
			{
				// The guarded block runs only for a name of at least three characters with both a
				// formation and a defense picked; otherwise the code goes straight to the reset
				// further down.
				string NomCopie = "";

				// Each of the three stages catches its own error and reports it through
				// calculs.Erreur. A failed copy ends the creation there, with the entry form open;
				// a later failure does not stop the next stage from running.
				try
				{
					//vérifie que le dossier existe

					if (!System.IO.Directory.Exists(System.IO.Path.GetFullPath("tactiques/systemes")))
					{
						// GetFullPath resolves the relative folder against the current working
						// directory.
						System.IO.Directory.CreateDirectory(System.IO.Path.GetFullPath("tactiques/systemes"));
					}

					//on récupère et compte les systemes contenus dans \tactiques\systemes
					string[] fichier = System.IO.Directory.GetFiles("tactiques/systemes", "*.xml");
					int nb = fichier.Length;
					int i = 0;
					Conseil.Visible = false;
					// Example: for the name foo, with foo.xml and foo1.xml present, foo matches,
					// so i becomes 1 and the scan restarts. foo1 then matches, so i becomes 2, and
					// foo2 matches nothing, which leaves NomCopie as foo2. The comparison ignores
					// case. NomCopie is only assigned inside this loop, so at least one .xml file
					// must exist, and base.xml counts as one whenever the copy below can succeed.
					for (int a = 0; a < nb; a++)
					{
						//On trouve le nom de formation pas encore utilisé
						//systemenouveau.xml système41.xml test.xml

						if (i == 0)
						{
							NomCopie = NomNouveauSysteme;
						}
						else
						{
							NomCopie = NomNouveauSysteme + i;
						}

						String chaine1 = "tactiques/systemes/" + NomCopie + ".xml";
						if (fichier[a].ToLower() == chaine1.ToLower())
						{
							//si fichier existe, on indique le nouveau nom
							i += 1;
							// Going back to the start of the list (the loop's a++ brings -1 to 0)
							// means that a new candidate is checked against every file again.
							a = -1;
						}
					}
					//nom de départ
					//emplacement
					//emplacement de base créer
					string DossierDemande = System.IO.Path.GetFullPath("tactiques/systemes");

					string NomBase = DossierDemande + "/base.xml";
					string NomNouv = DossierDemande + "/" + NomCopie + ".xml";
					// File.Copy without the overwrite flag throws if the target exists, which the
					// name search avoids; a missing base.xml also throws here and ends in the
					// catch that returns.
					System.IO.File.Copy(NomBase, NomNouv);
					// From here NomNouveauSysteme holds the final, possibly suffixed name, such as
					// foo2.
					NomNouveauSysteme = NomCopie;
					titre.Text = NomCopie;
					//---------------
					Entete.Dispose();
					Entete = new Label();
					Entete.AutoSize = false;
					Entete.Size = new Size(this.Width, 35);

					// The banner sits just above the action group, and then the group is moved to
					// just below it. With the group at Y=100, the banner goes to 65 and the group
					// stays at 65+35=100.
					Entete.Location = new Point(0, groupBox_action.Location.Y - Entete.Height);

					Entete.Paint += this.Entete_Paint;
					this.Controls.Add(Entete);
					Entete.BringToFront();

					groupBox_action.Location = new Point(groupBox_action.Location.X, Entete.Height + Entete.Location.Y);

					XML_On = 1;
				}
				catch (Exception excep)
				{
					calculs.Erreur("new systeme" + excep.Message);
					return;
				}

				try
				{
					//modification du fichier XML pour y rajouter le nom et la face associés au nouveau système
					XmlDocument xmlDoc = new XmlDocument();
					// Opens the copy just made, not base.xml.
					xmlDoc.Load("tactiques/systemes/" + NomCopie + ".xml");

					XPathNavigator XPath_NAV = xmlDoc.CreateNavigator();
					string str_requete = "//information[@id='1']";

					XPath_NAV = xmlDoc.CreateNavigator();
					// Only the first information element with id 1 is edited.
					XPathNodeIterator Xiter_node = XPath_NAV.Select(XPath_NAV.Compile(str_requete));

					if (Xiter_node.Count != 0)
					{

						Xiter_node.MoveNext();

						// The four values go into that element's first four child elements in
						// document order, so base.xml must keep name, description, formation and
						// defense in that order. If no such element is found, nothing is written
						// and no error is raised.
						Xiter_node.Current.MoveToFirstChild();
						Xiter_node.Current.SetValue(NomCopie);
						Xiter_node.Current.MoveToNext();
						Xiter_node.Current.SetValue(DescriptionNouveauSysteme);
						Xiter_node.Current.MoveToNext();
						Xiter_node.Current.SetValue(Convert.ToString(IdFormationDepart));
						Xiter_node.Current.MoveToNext();
						Xiter_node.Current.SetValue(Convert.ToString(Facea));

						xmlDoc.Save("tactiques/systemes/" + NomCopie + ".xml");
					}
				}
				catch (Exception excep)
				{
					calculs.Erreur("oloiu" + excep.Message);
				}

				try
				{
					//ouvrir la bonne ligne dans la SmS
					using (SqlCeConnection db = new SqlCeConnection(connexion_bdd.ConnexionString))
					{

						// The connection opens first, so a database failure skips the whole stage,
						// including the position writes to the file.
						db.Open();
						XmlDocument xmlDocMili = new XmlDocument();
						// Reloading from disk picks up the header saved by the previous stage.
						xmlDocMili.Load("tactiques/systemes/" + NomCopie + ".xml");

						XPathNavigator XPath_NAVMili = xmlDocMili.CreateNavigator();
						XPathNodeIterator Xiter_nodeMili;
						string str_requeteMili = "//information[@id='1']";

						// The information query set above is only a starting value; the loop
						// replaces it with the milliseconde query before any read.
						XPath_NAVMili = xmlDocMili.CreateNavigator();
						Xiter_nodeMili = XPath_NAVMili.Select(XPath_NAVMili.Compile(str_requeteMili));

						//configuration des positions initiales

						System.Data.IDbCommand oCmdFormation = new SqlCeCommand("SELECT * FROM STA_tactiques WHERE id=@id", db);
						// Adding 1 turns the combo index into the table id: the second item (index
						// 1) reads row 2.
						oCmdFormation.Parameters.Add(new SqlCeParameter("@id", IdFormationDepart + 1));
						System.Data.IDataReader oRdFormation = oCmdFormation.ExecuteReader();

						// If no row has that id, the file keeps base.xml's positions, but the
						// DYN_systemes insert below still runs.
						while (oRdFormation.Read())
						{
							str_requeteMili = "//milliseconde[@id='1']";
							// Only the first milliseconde element with id 1 receives coordinates.
							Xiter_nodeMili = XPath_NAVMili.Select(XPath_NAVMili.Compile(str_requeteMili));

							if (Xiter_nodeMili.Count != 0)
							{
								Xiter_nodeMili.MoveNext();

								// Values are placed by sibling position alone. Each MoveToNext
								// without a SetValue skips an element, so adding, removing or
								// reordering elements in that block of base.xml shifts every later
								// write.
								Xiter_nodeMili.Current.MoveToFirstChild();
								Xiter_nodeMili.Current.SetValue(Convert.ToString(oRdFormation["meneur_x"]));
								Xiter_nodeMili.Current.MoveToNext();
								Xiter_nodeMili.Current.SetValue(Convert.ToString(oRdFormation["meneur_y"]));
								Xiter_nodeMili.Current.MoveToNext();
								Xiter_nodeMili.Current.MoveToNext();

								// The first player's coordinates are kept here for the pair
								// written after the fifth player.
								int x = Convert.ToInt32(oRdFormation["meneur_x"]);
								int y = Convert.ToInt32(oRdFormation["meneur_y"]);

								Xiter_nodeMili.Current.MoveToNext();
								Xiter_nodeMili.Current.SetValue(Convert.ToString(oRdFormation["arriere_x"]));
								Xiter_nodeMili.Current.MoveToNext();
								Xiter_nodeMili.Current.SetValue(Convert.ToString(oRdFormation["arriere_y"]));
								Xiter_nodeMili.Current.MoveToNext();
								Xiter_nodeMili.Current.MoveToNext();
								Xiter_nodeMili.Current.MoveToNext();
								Xiter_nodeMili.Current.SetValue(Convert.ToString(oRdFormation["ailier_x"]));
								Xiter_nodeMili.Current.MoveToNext();
								Xiter_nodeMili.Current.SetValue(Convert.ToString(oRdFormation["ailier_y"]));
								Xiter_nodeMili.Current.MoveToNext();
								Xiter_nodeMili.Current.MoveToNext();
								Xiter_nodeMili.Current.MoveToNext();
								Xiter_nodeMili.Current.SetValue(Convert.ToString(oRdFormation["interieur_x"]));
								Xiter_nodeMili.Current.MoveToNext();
								Xiter_nodeMili.Current.SetValue(Convert.ToString(oRdFormation["interieur_y"]));
								Xiter_nodeMili.Current.MoveToNext();
								Xiter_nodeMili.Current.MoveToNext();
								Xiter_nodeMili.Current.MoveToNext();
								Xiter_nodeMili.Current.SetValue(Convert.ToString(oRdFormation["pivot_x"]));
								Xiter_nodeMili.Current.MoveToNext();
								Xiter_nodeMili.Current.SetValue(Convert.ToString(oRdFormation["pivot_y"]));
								Xiter_nodeMili.Current.MoveToNext();
								Xiter_nodeMili.Current.MoveToNext();

								// That pair is the first player's position moved by 11 on both
								// axes: for example, (150, 80) becomes (139, 69).
								x -= 11;
								y -= 11;

								Xiter_nodeMili.Current.MoveToNext();
								Xiter_nodeMili.Current.SetValue(x.ToString());
								Xiter_nodeMili.Current.MoveToNext();
								Xiter_nodeMili.Current.SetValue(y.ToString());
								Xiter_nodeMili.Current.MoveToNext();

								// Facea can only be 0 to 5 because it comes from the ListeDefense
								// combo, so one of the four branches always runs.
								if (Facea < 2)
								{
									//INDIVIDUELLE
									Xiter_nodeMili.Current.MoveToNext();
									// For Facea 0 and 1, the five defenders take the x and y
									// columns stored in the formation row.
									Xiter_nodeMili.Current.SetValue(Convert.ToString(oRdFormation["defenseur1_x"]));
									Xiter_nodeMili.Current.MoveToNext();
									Xiter_nodeMili.Current.SetValue(Convert.ToString(oRdFormation["defenseur1_y"]));
									Xiter_nodeMili.Current.MoveToNext();
									Xiter_nodeMili.Current.MoveToNext();
									Xiter_nodeMili.Current.SetValue(Convert.ToString(oRdFormation["defenseur2_x"]));
									Xiter_nodeMili.Current.MoveToNext();
									Xiter_nodeMili.Current.SetValue(Convert.ToString(oRdFormation["defenseur2_y"]));
									Xiter_nodeMili.Current.MoveToNext();
									Xiter_nodeMili.Current.MoveToNext();
									Xiter_nodeMili.Current.SetValue(Convert.ToString(oRdFormation["defenseur3_x"]));
									Xiter_nodeMili.Current.MoveToNext();
									Xiter_nodeMili.Current.SetValue(Convert.ToString(oRdFormation["defenseur3_y"]));
									Xiter_nodeMili.Current.MoveToNext();
									Xiter_nodeMili.Current.MoveToNext();
									Xiter_nodeMili.Current.SetValue(Convert.ToString(oRdFormation["defenseur4_x"]));
									Xiter_nodeMili.Current.MoveToNext();
									Xiter_nodeMili.Current.SetValue(Convert.ToString(oRdFormation["defenseur4_y"]));
									Xiter_nodeMili.Current.MoveToNext();
									Xiter_nodeMili.Current.MoveToNext();
									Xiter_nodeMili.Current.SetValue(Convert.ToString(oRdFormation["defenseur5_x"]));
									Xiter_nodeMili.Current.MoveToNext();
									Xiter_nodeMili.Current.SetValue(Convert.ToString(oRdFormation["defenseur5_y"]));
								}
								else if (Facea == 2 | Facea == 5)
								{
									//2-3
									Xiter_nodeMili.Current.MoveToNext();
									// For Facea 2 and 5, defenders 1 to 5 are computed by
									// Zone_2_3_x and Zone_2_3_y, all with the same arguments 200
									// and 100, so both choices get the same layout.
									Xiter_nodeMili.Current.SetValue(Convert.ToString(Zone_2_3_x(1, 200, 100)));
									Xiter_nodeMili.Current.MoveToNext();
									Xiter_nodeMili.Current.SetValue(Convert.ToString(Zone_2_3_y(1, 200, 100)));
									Xiter_nodeMili.Current.MoveToNext();
									Xiter_nodeMili.Current.MoveToNext();
									Xiter_nodeMili.Current.SetValue(Convert.ToString(Zone_2_3_x(2, 200, 100)));
									Xiter_nodeMili.Current.MoveToNext();
									Xiter_nodeMili.Current.SetValue(Convert.ToString(Zone_2_3_y(2, 200, 100)));
									Xiter_nodeMili.Current.MoveToNext();
									Xiter_nodeMili.Current.MoveToNext();
									Xiter_nodeMili.Current.SetValue(Convert.ToString(Zone_2_3_x(3, 200, 100)));
									Xiter_nodeMili.Current.MoveToNext();
									Xiter_nodeMili.Current.SetValue(Convert.ToString(Zone_2_3_y(3, 200, 100)));
									Xiter_nodeMili.Current.MoveToNext();
									Xiter_nodeMili.Current.MoveToNext();
									Xiter_nodeMili.Current.SetValue(Convert.ToString(Zone_2_3_x(4, 200, 100)));
									Xiter_nodeMili.Current.MoveToNext();
									Xiter_nodeMili.Current.SetValue(Convert.ToString(Zone_2_3_y(4, 200, 100)));
									Xiter_nodeMili.Current.MoveToNext();
									Xiter_nodeMili.Current.MoveToNext();
									Xiter_nodeMili.Current.SetValue(Convert.ToString(Zone_2_3_x(5, 200, 100)));
									Xiter_nodeMili.Current.MoveToNext();
									Xiter_nodeMili.Current.SetValue(Convert.ToString(Zone_2_3_y(5, 200, 100)));
								}
								else if (Facea == 3)
								{
									//3-2
									Xiter_nodeMili.Current.MoveToNext();
									// For Facea 3, the same five slots come from Zone_3_2_x and
									// Zone_3_2_y with the same fixed arguments.
									Xiter_nodeMili.Current.SetValue(Convert.ToString(Zone_3_2_x(1, 200, 100)));
									Xiter_nodeMili.Current.MoveToNext();
									Xiter_nodeMili.Current.SetValue(Convert.ToString(Zone_3_2_y(1, 200, 100)));
									Xiter_nodeMili.Current.MoveToNext();
									Xiter_nodeMili.Current.MoveToNext();
									Xiter_nodeMili.Current.SetValue(Convert.ToString(Zone_3_2_x(2, 200, 100)));
									Xiter_nodeMili.Current.MoveToNext();
									Xiter_nodeMili.Current.SetValue(Convert.ToString(Zone_3_2_y(2, 200, 100)));
									Xiter_nodeMili.Current.MoveToNext();
									Xiter_nodeMili.Current.MoveToNext();
									Xiter_nodeMili.Current.SetValue(Convert.ToString(Zone_3_2_x(3, 200, 100)));
									Xiter_nodeMili.Current.MoveToNext();
									Xiter_nodeMili.Current.SetValue(Convert.ToString(Zone_3_2_y(3, 200, 100)));
									Xiter_nodeMili.Current.MoveToNext();
									Xiter_nodeMili.Current.MoveToNext();
									Xiter_nodeMili.Current.SetValue(Convert.ToString(Zone_3_2_x(4, 200, 100)));
									Xiter_nodeMili.Current.MoveToNext();
									Xiter_nodeMili.Current.SetValue(Convert.ToString(Zone_3_2_y(4, 200, 100)));
									Xiter_nodeMili.Current.MoveToNext();
									Xiter_nodeMili.Current.MoveToNext();
									Xiter_nodeMili.Current.SetValue(Convert.ToString(Zone_3_2_x(5, 200, 100)));
									Xiter_nodeMili.Current.MoveToNext();
									Xiter_nodeMili.Current.SetValue(Convert.ToString(Zone_3_2_y(5, 200, 100)));
								}
								else if (Facea == 4)
								{
									//1-3-1
									Xiter_nodeMili.Current.MoveToNext();
									// For Facea 4, the slots come from Zone_1_3_1_x and
									// Zone_1_3_1_y.
									Xiter_nodeMili.Current.SetValue(Convert.ToString(Zone_1_3_1_x(1, 200, 100)));
									Xiter_nodeMili.Current.MoveToNext();
									Xiter_nodeMili.Current.SetValue(Convert.ToString(Zone_1_3_1_y(1, 200, 100)));
									Xiter_nodeMili.Current.MoveToNext();
									Xiter_nodeMili.Current.MoveToNext();
									Xiter_nodeMili.Current.SetValue(Convert.ToString(Zone_1_3_1_x(2, 200, 100)));
									Xiter_nodeMili.Current.MoveToNext();
									Xiter_nodeMili.Current.SetValue(Convert.ToString(Zone_1_3_1_y(2, 200, 100)));
									Xiter_nodeMili.Current.MoveToNext();
									Xiter_nodeMili.Current.MoveToNext();
									Xiter_nodeMili.Current.SetValue(Convert.ToString(Zone_1_3_1_x(3, 200, 100)));
									Xiter_nodeMili.Current.MoveToNext();
									Xiter_nodeMili.Current.SetValue(Convert.ToString(Zone_1_3_1_y(3, 200, 100)));
									Xiter_nodeMili.Current.MoveToNext();
									Xiter_nodeMili.Current.MoveToNext();
									Xiter_nodeMili.Current.SetValue(Convert.ToString(Zone_1_3_1_x(4, 200, 100)));
									Xiter_nodeMili.Current.MoveToNext();
									Xiter_nodeMili.Current.SetValue(Convert.ToString(Zone_1_3_1_y(4, 200, 100)));
									Xiter_nodeMili.Current.MoveToNext();
									Xiter_nodeMili.Current.MoveToNext();
									Xiter_nodeMili.Current.SetValue(Convert.ToString(Zone_1_3_1_x(5, 200, 100)));
									Xiter_nodeMili.Current.MoveToNext();
									Xiter_nodeMili.Current.SetValue(Convert.ToString(Zone_1_3_1_y(5, 200, 100)));
								}

								// The save sits inside the Count check, so a base file without the
								// milliseconde element is left unchanged.
								xmlDocMili.Save("tactiques/systemes/" + NomCopie + ".xml");
							}
						}
						// The reader is disposed before the connection is used for the insert.
						oRdFormation.Dispose();

						//Création de la tactique dans la table DYN_systemes

						//insertion de la tactique crée

						System.Data.IDbCommand oCmd = new SqlCeCommand("INSERT INTO DYN_systemes (nom,formation_depart, description, duree, defense,protection) VALUES(@NomNouveau, @formation, @description, 0, @defense,0)", db);

						// The name and description are passed as typed parameters; duree and
						// protection are inserted as fixed zeros.
						SqlCeParameter parameter = new SqlCeParameter("@NomNouveau", SqlDbType.NVarChar, 200);
						parameter.Value = NomCopie;
						oCmd.Parameters.Add(parameter);
						oCmd.Parameters.Add(new SqlCeParameter("@formation", IdFormationDepart));
						SqlCeParameter parameter2 = new SqlCeParameter("@description", SqlDbType.NText);
						parameter2.Value = DescriptionNouveauSysteme;
						oCmd.Parameters.Add(parameter2);
						oCmd.Parameters.Add(new SqlCeParameter("@defense", Facea));

						oCmd.ExecuteNonQuery();

						//-------trouver l'id de cette tactique pour l'appeler!
						oCmd = new SqlCeCommand("SELECT id FROM DYN_systemes ORDER BY id DESC", db);
						// The largest id is taken to be the row just inserted; ExecuteScalar
						// returns the first column of the first row of the descending list.
						Ids = Convert.ToInt32(oCmd.ExecuteScalar());

						oCmd.Dispose();

						db.Close();
						db.Dispose();
					}
				}
				catch (Exception excep)
				{
					calculs.Erreur("new systeme 3" + excep.Message);
				}
			}

			//réinitialise la variable système avec la nouvelle info
			try
			{
				// This reset also runs when the input was refused. Players 1 to 5 get fresh
				// 400-entry Action, X, Y and Info arrays, while slot 0 only has X, Y and encours
				// reset.
				Joueurs[1].Action = new int[400];
				Joueurs[2].Action = new int[400];
				Joueurs[3].Action = new int[400];
				Joueurs[4].Action = new int[400];
				Joueurs[5].Action = new int[400];
				BalleJoueur = new int[400];

				Joueurs[1].encours = 0;
				Joueurs[2].encours = 0;
				Joueurs[3].encours = 0;
				Joueurs[4].encours = 0;
				Joueurs[5].encours = 0;
				Joueurs[0].encours = 0;


				Joueurs[1].X = new int[400];
				Joueurs[2].X = new int[400];
				Joueurs[3].X = new int[400];
				Joueurs[4].X = new int[400];
				Joueurs[5].X = new int[400];
				Joueurs[0].X = new int[400];

				Joueurs[1].Y = new int[400];
				Joueurs[2].Y = new int[400];
				Joueurs[3].Y = new int[400];
				Joueurs[4].Y = new int[400];
				Joueurs[5].Y = new int[400];
				Joueurs[0].Y = new int[400];

				Joueurs[1].Info = new int[400];
				Joueurs[2].Info = new int[400];
				Joueurs[3].Info = new int[400];
				Joueurs[4].Info = new int[400];
				Joueurs[5].Info = new int[400];
				// These are the same starting values the constructor sets, so a loaded system
				// begins from the same first actions.
				BalleJoueur[0] = 1;
				//les index positions joueurs prennent la valeur 1
				Joueurs[1].Action[0] = 1;
				//le joueur1 fait l'action1 = one-two 1°passe
				Joueurs[2].Action[0] = 10;
				Joueurs[3].Action[0] = 10;
				Joueurs[4].Action[0] = 10;
				Joueurs[5].Action[0] = 10;
				// Called whether or not a new system was created, but not after a failed copy.
				this.Charger_Systeme();
			}
			catch (Exception excep)
			{

				calculs.Erreur("eeli" + excep.Message);
			}


            // The form closes after both a refused input and a completed creation; only a failed
            // copy returns early and leaves it open.
            panel_systeme.Visible = false; Conseil.Visible = false;
		}   //Toute la saisie de base est faite...

    }
}
