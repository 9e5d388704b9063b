/*
 * Builds a player card for a transfer or contract screen and decides which offer the user may make
 * for that player. The constructor reads the player's row and related contract, team and country
 * rows from a SQL Server Compact database over one connection. It fills the value cells of a
 * four-column table and colours the average rating from an XML palette. From the team id, the
 * accepted-contract count and the contract end date, it either puts an explanatory label or an
 * Envoyer_contrat form into panel1, or only fills the situation cell. It records that case in
 * TypeContrat, which panel1_Paint later reads to choose the panel heading.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Drawing;
using System.Data;
using System.Data.SqlServerCe;
using System.Media;
using Microsoft.VisualBasic.PowerPacks;
using ZedGraph;
using Label = System.Windows.Forms.Label;
using System.Globalization;

namespace FENSARA
{
    public class transfert : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.PictureBox pictureBox2;
        public System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label_nation;
        private System.Windows.Forms.Label label_moyenne;
        private System.Windows.Forms.Label label_date;
        private System.Windows.Forms.Label label_nom;
        private System.Windows.Forms.Label label_prenom;
        private System.Windows.Forms.Label label_poste;
        private System.Windows.Forms.Label label_taille;
        private System.Windows.Forms.Label label_contrat;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Hidden flag that stays false from construction until checkBox1_CheckedChanged sets it.
        /// Because it is public, other code can read whether the hosted contract form's checkbox
        /// has changed.
        /// </summary>
        public System.Windows.Forms.CheckBox checkBox2;

        /// <summary>
        /// Set by the constructor: 0 when team_id is 0, 1 when the current contract ends within
        /// three months of frmSaisiesBoutons.aujourdhui, 2 when it ends later. When an accepted
        /// contract already exists for a player with a team, it keeps its default of 0.
        /// panel1_Paint maps 0 and 1 to the contract-offer heading and 2 to the transfer-offer
        /// heading.
        /// </summary>
        public int TypeContrat;
        /// <summary>
        /// Created only when no accepted contract remains and the player is either without a team
        /// or near the end of the contract; otherwise it stays null.
        /// </summary>
        public Envoyer_contrat EnvoyerContrat;

        /// <summary>
        /// Releases the designer container, if one was created, before the base control releases
        /// its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the photo at the top left and a 4-column table (20/30/20/30 percent) beside it.
        /// Caption labels sit in columns 0 and 2, and the constructor adds value cells to columns 1
        /// and 3 of the same rows. panel1 below is the offer area, and checkBox2 is created hidden.
        /// The caption texts set here are replaced by localized strings in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(transfert));
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label_nation = new System.Windows.Forms.Label();
            this.label_moyenne = new System.Windows.Forms.Label();
            this.label_date = new System.Windows.Forms.Label();
            this.label_nom = new System.Windows.Forms.Label();
            this.label_prenom = new System.Windows.Forms.Label();
            this.label_poste = new System.Windows.Forms.Label();
            this.label_taille = new System.Windows.Forms.Label();
            this.label_contrat = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox2
            // 
            this.pictureBox2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox2.ErrorImage = global::FENSARA.Properties.Resources.no_photo;
            this.pictureBox2.Image = global::FENSARA.Properties.Resources.no_photo;
            this.pictureBox2.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox2.InitialImage")));
            this.pictureBox2.Location = new System.Drawing.Point(3, 3);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(80, 110);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 9;
            this.pictureBox2.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel1.Controls.Add(this.label_nation, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.label_moyenne, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.label_date, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.label_nom, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label_prenom, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label_poste, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.label_taille, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label_contrat, 2, 3);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(89, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(433, 113);
            this.tableLayoutPanel1.TabIndex = 10;
            // 
            // label_nation
            // 
            this.label_nation.AutoSize = true;
            this.label_nation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_nation.Location = new System.Drawing.Point(218, 55);
            this.label_nation.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.label_nation.Name = "label_nation";
            this.label_nation.Size = new System.Drawing.Size(76, 13);
            this.label_nation.TabIndex = 5;
            this.label_nation.Text = "Nationalité :";
            // 
            // label_moyenne
            // 
            this.label_moyenne.AutoSize = true;
            this.label_moyenne.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_moyenne.Location = new System.Drawing.Point(218, 30);
            this.label_moyenne.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.label_moyenne.Name = "label_moyenne";
            this.label_moyenne.Size = new System.Drawing.Size(66, 13);
            this.label_moyenne.TabIndex = 4;
            this.label_moyenne.Text = "Moyenne :";
            // 
            // label_date
            // 
            this.label_date.AutoSize = true;
            this.label_date.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_date.Location = new System.Drawing.Point(218, 5);
            this.label_date.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.label_date.Name = "label_date";
            this.label_date.Size = new System.Drawing.Size(37, 13);
            this.label_date.TabIndex = 3;
            this.label_date.Text = "Age :";
            // 
            // label_nom
            // 
            this.label_nom.AutoSize = true;
            this.label_nom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_nom.Location = new System.Drawing.Point(3, 5);
            this.label_nom.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.label_nom.Name = "label_nom";
            this.label_nom.Size = new System.Drawing.Size(57, 13);
            this.label_nom.TabIndex = 5;
            this.label_nom.Text = "Prénom :";
            // 
            // label_prenom
            // 
            this.label_prenom.AutoSize = true;
            this.label_prenom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_prenom.Location = new System.Drawing.Point(3, 30);
            this.label_prenom.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.label_prenom.Name = "label_prenom";
            this.label_prenom.Size = new System.Drawing.Size(57, 13);
            this.label_prenom.TabIndex = 4;
            this.label_prenom.Text = "Prénom :";
            // 
            // label_poste
            // 
            this.label_poste.AutoSize = true;
            this.label_poste.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_poste.Location = new System.Drawing.Point(3, 80);
            this.label_poste.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.label_poste.Name = "label_poste";
            this.label_poste.Size = new System.Drawing.Size(46, 13);
            this.label_poste.TabIndex = 9;
            this.label_poste.Text = "poste :";
            // 
            // label_taille
            // 
            this.label_taille.AutoSize = true;
            this.label_taille.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_taille.Location = new System.Drawing.Point(3, 55);
            this.label_taille.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.label_taille.Name = "label_taille";
            this.label_taille.Size = new System.Drawing.Size(46, 13);
            this.label_taille.TabIndex = 6;
            this.label_taille.Text = "Taille :";
            // 
            // label_contrat
            // 
            this.label_contrat.AutoSize = true;
            this.label_contrat.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_contrat.Location = new System.Drawing.Point(218, 80);
            this.label_contrat.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.label_contrat.Name = "label_contrat";
            this.label_contrat.Size = new System.Drawing.Size(65, 13);
            this.label_contrat.TabIndex = 7;
            this.label_contrat.Text = "Situation :";
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(3, 120);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(518, 414);
            this.panel1.TabIndex = 11;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new System.Drawing.Point(536, 462);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(80, 17);
            this.checkBox2.TabIndex = 12;
            this.checkBox2.Text = "checkBox1";
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.Visible = false;
            // 
            // transfert
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBox2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.pictureBox2);
            this.Name = "transfert";
            this.Size = new System.Drawing.Size(537, 537);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }


        /// <summary>
        /// Reads images/couleur.xml on every call and selects the Couleurs element whose id is 1.
        /// It moves to that element's first child, then steps forward once per point of note, so
        /// rating n uses the child at position n+1. If there are fewer siblings, MoveToNext fails
        /// and leaves the navigator where it is, so the last reachable colour is reused. If no
        /// element matches, nothing is added.
        /// </summary>
        public void note(int note, int colonne, int row)
        {
            XPathDocument docNav = new XPathDocument("images/couleur.xml");

            XPathNavigator nav = docNav.CreateNavigator();
            string requete = "";
            requete = "//Couleurs[@id='1']";

            XPathNodeIterator noeud4;
            noeud4 = nav.Select(nav.Compile(requete));

            if (noeud4.Count != 0)
            {
                int i = 0;
                noeud4.MoveNext();
                noeud4.Current.MoveToFirstChild();
                for (i = 0; i < note; i++)
                {
                    noeud4.Current.MoveToNext();
                }

                // The value must start with six hex digits in RRGGBB order: for example "FF8000"
                // gives red 255, green 128 and blue 0. A shorter value makes Substring throw, and
                // the constructor's catch reports it.
                string couleur = noeud4.Current.Value;
                string rouge = couleur.Substring(0, 2);
                string vert = couleur.Substring(2, 2);
                string bleu = couleur.Substring(4, 2);



                Color couleur_note;

                int rr = int.Parse(rouge, System.Globalization.NumberStyles.HexNumber);
                int rv = int.Parse(vert, System.Globalization.NumberStyles.HexNumber);
                int rb = int.Parse(bleu, System.Globalization.NumberStyles.HexNumber);

                couleur_note = Color.FromArgb(rr, rv, rb);

                Color couleur_fond;
                couleur_fond = new Color();
                // Both branches pick white, so the background is the same for every row.
                if (row % 2 == 0)
                {

                    couleur_fond = System.Drawing.Color.White;
                }
                else
                {

                    couleur_fond = System.Drawing.Color.White;
                }

                // The rating number is written as a label in the requested cell, coloured with the
                // palette entry and docked to fill it.
                tableLayoutPanel1.Controls.Add(new Label()
                {
                    ForeColor = couleur_note,
                    Dock = DockStyle.Fill,
                    BackColor = couleur_fond,
                    TextAlign = System.Drawing.ContentAlignment.TopLeft,
                    AutoSize = true,
                    Text = Convert.ToString(note),
                    Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.0F,
                    System.Drawing.FontStyle.Bold),
                    Padding = new Padding(0, 4, 0, 0)
                }, colonne, row);

            }
        }



        /// <summary>
        /// Expects frmSaisiesBoutons.RM, frmSaisiesBoutons.aujourdhui and
        /// connexion_bdd.ConnexionString to be ready before construction. All database work happens
        /// here, so the card shows a snapshot taken when it is created.
        /// </summary>
        public transfert(int IdJoueur)
        {
            InitializeComponent();


            // Every caption comes from the shared resource manager, overriding the designer texts.
            label_nom.Text = frmSaisiesBoutons.RM.GetString("JOUEUR_DETAIL_LABEL_NOM");
            label_prenom.Text = frmSaisiesBoutons.RM.GetString("JOUEUR_DETAIL_LABEL_PRENOM");         
            label_date.Text = frmSaisiesBoutons.RM.GetString("JOUEUR_DETAIL_LABEL_AGE");
            label_moyenne.Text = frmSaisiesBoutons.RM.GetString("TRANSFERT_MOYENNE");
            label_nation.Text = frmSaisiesBoutons.RM.GetString("JOUEUR_DETAIL_LABEL_NATION");
            label_taille.Text = frmSaisiesBoutons.RM.GetString("JOUEUR_DETAIL_LABEL_TAILLE");
            label_contrat.Text = frmSaisiesBoutons.RM.GetString("TRANSFERT_SITUATION");
            label_poste.Text = frmSaisiesBoutons.RM.GetString("JOUEUR_DETAIL_POSTE");

            checkBox2.Checked = false;
            // CHARGEMENT DES DONNÉES DU JOUEUR CHOISI

            pictureBox2.ImageLocation = "images/photos/" + IdJoueur + ".bmp";
            // Publishes the selected player id through a static field so other forms can read it.
            frmSaisiesBoutons.Joueuri = IdJoueur;

          


            // One connection serves every query below, and the finally block disposes it on every
            // path.
            SqlCeConnection connexion = new SqlCeConnection(connexion_bdd.ConnexionString);
            IDataReader resultat = null;
            try
            {
                connexion.Open();


                SqlCeCommand commande = new SqlCeCommand("SELECT * FROM DYN_joueur WHERE joueur_id=@joueur", connexion);
                commande.Parameters.AddWithValue("@joueur", IdJoueur);
                resultat = commande.ExecuteReader();

                // joueur_id selects a single player, so this normally runs at most once. With no
                // matching row, the value cells stay empty and TypeContrat keeps 0.
                while (resultat.Read())
                {
                    // Sums the 26 attribute columns. A NULL column makes Convert.ToInt32 throw,
                    // and the catch shows the message.
                    int moyenne = Convert.ToInt32(resultat["attribut_experience"]) + Convert.ToInt32(resultat["attribut_cache_regularite"]) + Convert.ToInt32(resultat["attribut_influence"])
                       + Convert.ToInt32(resultat["attribut_placement"]) + Convert.ToInt32(resultat["attribut_sang_froid"]) + Convert.ToInt32(resultat["attribut_collectif"])
                       + Convert.ToInt32(resultat["attribut_explosivite"]) + Convert.ToInt32(resultat["attribut_acc"]) + Convert.ToInt32(resultat["attribut_puissance"])
                       + Convert.ToInt32(resultat["attribut_detente"]) + Convert.ToInt32(resultat["attribut_endurance"]) + Convert.ToInt32(resultat["attribut_vitesse"])
                       + Convert.ToInt32(resultat["attribut_contre"]) + Convert.ToInt32(resultat["attribut_rebond_def"]) + Convert.ToInt32(resultat["attribut_rebond_off"])
                       + Convert.ToInt32(resultat["attribut_interception"]) + Convert.ToInt32(resultat["attribut_defense_ext"]) + Convert.ToInt32(resultat["attribut_defense_int"])
                       + Convert.ToInt32(resultat["attribut_creation_shoot"]) + Convert.ToInt32(resultat["attribut_tir_interieur"]) + Convert.ToInt32(resultat["attribut_penetration"])
                       + Convert.ToInt32(resultat["attribut_passe"]) + Convert.ToInt32(resultat["attribut_dribble"]) + Convert.ToInt32(resultat["attribut_3_points"])
                       + Convert.ToInt32(resultat["attribut_2_ponts"]) + Convert.ToInt32(resultat["attribut_lancer_franc"]);


                    // Integer division truncates: a total of 1570 gives 1570 / 26 = 60.38, shown
                    // as 60. The rating goes to column 3, row 1, beside the average caption.
                    moyenne = moyenne / 26;              
                  
                    note(moyenne,3,1);

                    SqlCeCommand commande2 = new SqlCeCommand("SELECT nom_court_equipe FROM DYN_equipe WHERE id_equipe=@equipe", connexion);
                    commande2.Parameters.AddWithValue("@equipe", Convert.ToInt32(resultat["team_id"]));

                    string equipe = (string)commande2.ExecuteScalar();

                   
                    // The last name goes to column 1, row 0, next to the first caption.
                    tableLayoutPanel1.Controls.Add(new Label()
                    {
                        Text = Convert.ToString(resultat["joueur_nom"]),
                        Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 9.0F, System.Drawing.FontStyle.Regular),
                        Padding = new Padding(0, 4, 0, 0)
                    }, 1, 0);

                    tableLayoutPanel1.Controls.Add(new Label()
                    {
                        Text = Convert.ToString(resultat["joueur_prenom"]),
                        Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 9.0F, System.Drawing.FontStyle.Regular),
                        Padding = new Padding(0, 4, 0, 0)
                    }, 1, 1);

                    // The age is followed by the localized years suffix in column 3, row 0.
                    tableLayoutPanel1.Controls.Add(new Label()
                    {
                        Text = Convert.ToString(resultat["age"]) + frmSaisiesBoutons.RM.GetString("GENERAL_ANS"),
                        Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 9.0F,
                    System.Drawing.FontStyle.Regular),
                        Padding = new Padding(0, 4, 0, 0)
                    }, 3, 0);

                    // The flag file is images/pays/ followed by the country's abreviation and
                    // ".png". A missing file leaves the small picture box without an image.
                    SqlCeCommand commande3 = new SqlCeCommand("SELECT abreviation FROM DYN_pays WHERE id=@pays", connexion);
                    // The nationality value is passed as read, without conversion.
                    commande3.Parameters.AddWithValue("@pays", resultat["nationalite"]);

                    tableLayoutPanel1.Controls.Add(new PictureBox()
                    {
                        ImageLocation = "images/pays/" + Convert.ToString(commande3.ExecuteScalar()) + ".png",
                        SizeMode = PictureBoxSizeMode.StretchImage,
                        Size = new Size(20, 20)
                    }, 3, 2);


                    // The height is shown with a fixed " cm" unit in column 1, row 2.
                    tableLayoutPanel1.Controls.Add(new Label() { Text = Convert.ToString(resultat["taille"]) + " cm",
                        Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 9.0F,
                    System.Drawing.FontStyle.Regular),
                        Padding = new Padding(0, 4, 0, 0) },1,2);
                    // Builds the position text in a fixed order: meneur, arrière, ailier,
                    // intérieur, pivot. Each aptitude of 80 or more adds its abbreviation, and 'a'
                    // turns to 1 after the first so later ones are preceded by '/'. For example,
                    // meneur 85, arrière 82 and all others below 80 give the two abbreviations
                    // joined by one slash. If no aptitude reaches 80, the text is empty.
                    String poste = "";
                    int a = 0;
                    if (Convert.ToInt32(resultat["aptitude_meneur"]) >= 80)
                    {
                        poste = frmSaisiesBoutons.RM.GetString("ABREV_MENEUR");
                        a = 1;
                    }
                    if (Convert.ToInt32(resultat["aptitude_arriere"]) >= 80)
                    {
                        String v;

                        if (a == 1)
                        {
                            v = "/";
                        }
                        else
                        {
                            v = "";
                        }
                        poste = poste + v + frmSaisiesBoutons.RM.GetString("ABREV_ARRIERE");
                        a = 1;
                    }
                    if (Convert.ToInt32(resultat["aptitude_ailier"]) >= 80)
                    {

                        String v;

                        if (a == 1)
                        {
                            v = "/";
                        }
                        else
                        {
                            v = "";
                        }
                        poste = poste + v + frmSaisiesBoutons.RM.GetString("ABREV_AILIER");
                        a = 1;
                    }
                    if (Convert.ToInt32(resultat["aptitude_interieur"]) >= 80)
                    {
                        String v;

                        if (a == 1)
                        {
                            v = "/";
                        }
                        else
                        {
                            v = "";
                        }
                        poste = poste + v + frmSaisiesBoutons.RM.GetString("ABREV_INTERIEUR");
                        a = 1;
                    }
                    if (Convert.ToInt32(resultat["aptitude_pivot"]) >= 80)
                    {
                        String v;

                        if (a == 1)
                        {
                            v = "/";
                        }
                        else
                        {
                            v = "";
                        }
                        poste = poste + v + frmSaisiesBoutons.RM.GetString("ABREV_PIVOT");
                        a = 1;
                    }
                    // The position text goes to column 1, row 3, beside the position caption.
                    tableLayoutPanel1.Controls.Add(new Label() { Text = poste,
                        Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 9.0F,
                    System.Drawing.FontStyle.Regular),
                        Padding = new Padding(0, 4, 0, 0) }, 1, 3);


                    // The direct cast unboxes, so the column must come back as a 32-bit int or it
                    // throws.
                    int equipe_id = (int)resultat["team_id"];

                    // A team id of 0 is treated as having no team: the situation cell shows the
                    // free-agent text.
                    if (equipe_id == 0)
                    {

                         TypeContrat = 0;

                         tableLayoutPanel1.Controls.Add(new Label()
                         {
                             Text = frmSaisiesBoutons.RM.GetString("TRANSFERT_AGENT_LIBRE"),
                             Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 9.0F,
             System.Drawing.FontStyle.Regular),
                             Padding = new Padding(0, 4, 0, 0)
                         }, 3, 3);

                         // When more than one accepted contract exists, all of them are deleted.
                         // The recount below then finds 0, and the offer form is shown.
                         SqlCeCommand listeclubs3 = new SqlCeCommand("SELECT COUNT(*) FROM DYN_contrat WHERE accepte=1 AND DYN_contrat.id_joueur=@joueur", connexion);
                         listeclubs3.Parameters.AddWithValue("@joueur", IdJoueur);

                         if(Convert.ToInt32(listeclubs3.ExecuteScalar())>1)
                         {
                             SqlCeCommand listeclubs4 = new SqlCeCommand("DELETE FROM DYN_contrat WHERE accepte=1 AND DYN_contrat.id_joueur=@joueur", connexion);
                             listeclubs4.Parameters.AddWithValue("@joueur", IdJoueur);

                             listeclubs4.ExecuteNonQuery();

                             listeclubs4.Dispose();
                         }


                         // The count is re-read after the possible delete. Exactly 1 means a
                         // contract is already signed, so an explanation is shown instead of the
                         // form.
                         SqlCeCommand listeclubs5 = new SqlCeCommand("SELECT COUNT(*) FROM DYN_contrat WHERE accepte=1 AND DYN_contrat.id_joueur=@joueur", connexion);
                         listeclubs5.Parameters.AddWithValue("@joueur", IdJoueur);

                         if (Convert.ToInt32(listeclubs5.ExecuteScalar()) == 1)
                         {
                             // Placed at y 30, just under the heading lines drawn by panel1_Paint,
                             // and 10 pixels narrower than the panel.
                             Label erreur1 = new Label();
                             erreur1.Location = new System.Drawing.Point(5, 30);
                             erreur1.AutoSize = false;
                             erreur1.Size = new System.Drawing.Size(panel1.Width - 10, 50);
                             erreur1.Text = frmSaisiesBoutons.RM.GetString("ERREUR_CONTRAT_SIGNE");
                             
                             // Joins the contract with its team to name the club and give the
                             // start date. Each row appends its text to the label, with the date
                             // in the current culture's short date format.
                             SqlCeCommand listeclubs6 = new SqlCeCommand("SELECT nom_court_equipe, debut_jour, debut_mois,debut_annee  FROM DYN_contrat, DYN_equipe WHERE DYN_contrat.accepte=1 AND DYN_contrat.id_joueur=@joueur"
                           + " AND DYN_equipe.id_equipe=DYN_contrat.id_equipe", connexion);
                             listeclubs6.Parameters.AddWithValue("@joueur", IdJoueur);

                             IDataReader resultat3 = listeclubs6.ExecuteReader();

                             while (resultat3.Read())
                             {
                                 // An impossible day or month makes the DateTime constructor
                                 // throw, which the outer catch reports.
                                 DateTime dat2 = new DateTime(Convert.ToInt32(resultat3["debut_annee"]),
                                 Convert.ToInt32(resultat3["debut_mois"]), Convert.ToInt32(resultat3["debut_jour"]));

                                 erreur1.Text = erreur1.Text + frmSaisiesBoutons.RM.GetString("ERREUR_CONTRAT_SIGNE_1") + " " +
                                    Convert.ToString(resultat3["nom_court_equipe"]) + " " +
                                    frmSaisiesBoutons.RM.GetString("ERREUR_CONTRAT_SIGNE_2") + " " +
                                    dat2.ToString("d", CultureInfo.CurrentCulture);
                             }
                             resultat3.Dispose();
                             listeclubs6.Dispose();

                             panel1.Controls.Add(erreur1);
                         }
                         else
                         {
                             // The form is built with IdJoueur and 2. Only in this branch is its
                             // checkBox1 wired to raise checkBox2. panel1 is cleared first so the
                             // form is its only child.
                             EnvoyerContrat = new Envoyer_contrat(IdJoueur, 2);
                             EnvoyerContrat.Location = new Point(1, 1);
                             EnvoyerContrat.checkBox1.CheckedChanged += new EventHandler(checkBox1_CheckedChanged);
                             panel1.Controls.Clear();
                             panel1.Controls.Add(EnvoyerContrat);
                         }
                        
                       

                    }
                    else
                    {
                        // Reads the end date of the contract binding the player to the current
                        // team. With several rows the last one read wins. With none, dat1 keeps
                        // DateTime's default, which is earlier than any limit and so takes the
                        // near-expiry path.
                        SqlCeCommand commande1 = new SqlCeCommand("SELECT fin_annee, fin_mois, fin_jour FROM DYN_contrat WHERE DYN_contrat.id_joueur=@joueur"
                            + " AND DYN_contrat.id_equipe=@equipe", connexion);
                        commande1.Parameters.AddWithValue("@joueur", IdJoueur);
                        commande1.Parameters.AddWithValue("@equipe", Convert.ToInt32(resultat["team_id"]));

                        IDataReader resultat2 = commande1.ExecuteReader();

                        DateTime dat1 = new DateTime();

                        while (resultat2.Read())
                        {
                            dat1 = new DateTime(Convert.ToInt32(resultat2["fin_annee"]),
                                Convert.ToInt32(resultat2["fin_mois"]), Convert.ToInt32(resultat2["fin_jour"]));
                        }
                        resultat2.Dispose();
                        commande1.Dispose();

                        // Example: aujourdhui of 15 January gives a limit of 15 April. A contract
                        // ending 30 March is near expiry (type 1), and one ending 30 June is not
                        // (type 2).
                        DateTime limite = frmSaisiesBoutons.aujourdhui.AddMonths(3);

                        SqlCeCommand listeclubs = new SqlCeCommand("SELECT COUNT(*) FROM DYN_contrat WHERE accepte=1 AND DYN_contrat.id_joueur=@joueur", connexion);
                        listeclubs.Parameters.AddWithValue("@joueur", IdJoueur);

                        // Same cleanup as for a player without a team: several accepted contracts
                        // are all removed before the recount.
                        if (Convert.ToInt32(listeclubs.ExecuteScalar()) > 1)
                        {
                            SqlCeCommand listeclubs1 = new SqlCeCommand("DELETE FROM DYN_contrat WHERE accepte=1 AND DYN_contrat.id_joueur=@joueur", connexion);
                            listeclubs1.Parameters.AddWithValue("@joueur", IdJoueur);

                            listeclubs1.ExecuteNonQuery();

                            listeclubs1.Dispose();
                        }

                        listeclubs = new SqlCeCommand("SELECT COUNT(*) FROM DYN_contrat WHERE accepte=1 AND DYN_contrat.id_joueur=@joueur", connexion);
                        listeclubs.Parameters.AddWithValue("@joueur", IdJoueur);

                        // One accepted contract blocks any offer, and its club and start date are
                        // listed as in the other branch.
                        if (Convert.ToInt32(listeclubs.ExecuteScalar()) == 1)
                        {
                            Label erreur1 = new Label();
                            erreur1.Location = new System.Drawing.Point(5, 30);
                            erreur1.AutoSize = false;
                            erreur1.Size = new System.Drawing.Size(panel1.Width - 10, 50);
                            erreur1.Text = frmSaisiesBoutons.RM.GetString("ERREUR_CONTRAT_SIGNE");
                           
                            SqlCeCommand listeclubs3 = new SqlCeCommand("SELECT nom_court_equipe, debut_jour, debut_mois,debut_annee  FROM DYN_contrat, DYN_equipe WHERE DYN_contrat.accepte=1 AND DYN_contrat.id_joueur=@joueur"
                          + " AND DYN_equipe.id_equipe=DYN_contrat.id_equipe", connexion);
                            listeclubs3.Parameters.AddWithValue("@joueur", IdJoueur);

                            IDataReader resultat3 = listeclubs3.ExecuteReader();

                            while (resultat3.Read())
                            {
                                DateTime dat2 = new DateTime(Convert.ToInt32(resultat3["debut_annee"]),
                                Convert.ToInt32(resultat3["debut_mois"]), Convert.ToInt32(resultat3["debut_jour"]));

                                erreur1.Text = erreur1.Text + frmSaisiesBoutons.RM.GetString("ERREUR_CONTRAT_SIGNE_1") + " " +
                                   Convert.ToString(resultat3["nom_court_equipe"]) + " " +
                                   frmSaisiesBoutons.RM.GetString("ERREUR_CONTRAT_SIGNE_2") + " " +
                                   dat2.ToString("d", CultureInfo.CurrentCulture);
                            }
                            resultat3.Dispose();
                            listeclubs3.Dispose();

                            panel1.Controls.Add(erreur1);
                        }
                        else
                        {


                            // CompareTo returns 0 or less when the contract ends on or before the
                            // limit, so the end day itself counts as near expiry.
                            if (dat1.CompareTo(limite) <= 0)
                            {
                                // Near expiry: the cell shows the end date, and a contract form is
                                // offered. In this branch checkBox1 is not connected, so checkBox2
                                // stays false.
                                TypeContrat = 1;

                                tableLayoutPanel1.Controls.Add(new Label()
                                {
                                    Text = frmSaisiesBoutons.RM.GetString("CONTRAT_2")
                             + " " + frmSaisiesBoutons.RM.GetString("C_LE") + " " + dat1.ToString("d", CultureInfo.CurrentCulture),
                                    AutoSize = true,
                                    Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 9.0F,
                System.Drawing.FontStyle.Regular),
                                    Padding = new Padding(0, 4, 0, 0)
                                }, 3, 3);

                                EnvoyerContrat = new Envoyer_contrat(IdJoueur, 2);
                                EnvoyerContrat.Location = new Point(1, 1);
                                panel1.Controls.Clear();
                                panel1.Controls.Add(EnvoyerContrat);

                              

                                

                            }
                            else
                            {
                                // Longer contract: only the end date is shown, panel1 gets no
                                // form, and the heading becomes the transfer offer.
                                TypeContrat = 2;
                                tableLayoutPanel1.Controls.Add(new Label()
                                {
                                    Text = frmSaisiesBoutons.RM.GetString("TRANSFERT_SOUS_CONTRAT")
                                    + " " + dat1.ToString("d", CultureInfo.CurrentCulture),
                                    AutoSize = true,
                                    Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 9.0F,
                System.Drawing.FontStyle.Regular),
                                    Padding = new Padding(0, 4, 0, 0)
                                }, 3, 3);
                            }
                        }
                    }



                }

                resultat.Dispose();
            }
            catch (Exception ex)
            {
                // Any failure is reported in a message box and the control is still created with
                // whatever cells were filled before the exception.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // On success and on failure alike
                if (resultat != null)
                    resultat.Dispose();
                // Disposal runs whether the queries succeeded or threw.
                connexion.Dispose();
            }
           

        }



        /// <summary>
        /// Draws three stacked lines across the panel at y 28 to 30 and a small notch beneath them.
        /// The notch is made of lines at y 31 to 33 that narrow from x 5–10 to x 7–8. The heading
        /// text is drawn at (3, 10). Because painting happens after construction, TypeContrat is
        /// already set when the heading is chosen. Every pen, the font and the brush are created
        /// per paint and disposed at the end.
        /// </summary>
        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            Pen rougeclaire = new Pen(Color.FromArgb(161, 68, 65));
            Point orougeclaire = new Point(0, 28);
            Point frougeclaire = new Point(panel1.Width, 28);
            g.DrawLine(rougeclaire, orougeclaire, frougeclaire);

            Pen rougesombre2 = new Pen(Color.FromArgb(155, 56, 52));
            Point orougesombre2 = new Point(0, 29);
            Point frougesombre2 = new Point(panel1.Width, 29);
            g.DrawLine(rougesombre2, orougesombre2, frougesombre2);

            Pen rougeclaire2 = new Pen(Color.FromArgb(161, 68, 65));
            Point orougeclaire2 = new Point(0, 30);
            Point frougeclaire2 = new Point(panel1.Width, 30);
            g.DrawLine(rougeclaire2, orougeclaire2, frougeclaire2);

            Pen rougeclaire3 = new Pen(Color.FromArgb(161, 68, 65));
            Point orougeclaire3 = new Point(5, 31);
            Point frougeclaire3 = new Point(10, 31);
            g.DrawLine(rougeclaire3, orougeclaire3, frougeclaire3);

            Pen rougeclaire4 = new Pen(Color.FromArgb(161, 68, 65));
            Point orougeclaire4 = new Point(6, 32);
            Point frougeclaire4 = new Point(9, 32);
            g.DrawLine(rougeclaire4, orougeclaire4, frougeclaire4);

            Pen rougeclaire5 = new Pen(Color.FromArgb(161, 68, 65));
            Point orougeclaire5 = new Point(7, 33);
            Point frougeclaire5 = new Point(8, 33);
            g.DrawLine(rougeclaire5, orougeclaire5, frougeclaire5);


            String titre="";

            // Types 0 and 1 both lead to a contract offer; only type 2 is a transfer offer.
            if (TypeContrat == 0 || TypeContrat==1)
            {
                titre = frmSaisiesBoutons.RM.GetString("TRANSFERT_OFFRE_CONTRAT");
            }
            else
            {
                titre = frmSaisiesBoutons.RM.GetString("TRANSFERT_OFFRE_TRANSFERT");
            }

            System.Drawing.Font policeany = new Font("MICROSOFT SANS SHERIF", 10, FontStyle.Bold);

            SolidBrush brush5 = new SolidBrush(Color.FromArgb(155, 56, 52));

            Point oany = new Point(3, 10);

            g.DrawString(titre, policeany, brush5, oany);
            rougeclaire.Dispose(); rougesombre2.Dispose(); rougeclaire2.Dispose(); rougeclaire3.Dispose(); rougeclaire4.Dispose(); rougeclaire5.Dispose();
            policeany.Dispose(); brush5.Dispose();
        }

        /// <summary>
        /// Any change of the hosted form's checkbox, checking or unchecking, sets checkBox2 to
        /// true. Nothing here sets it back to false after construction.
        /// </summary>
        public void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            checkBox2.Checked = true;
        }

    }
}
