/*
 * Shows a league's news items in a grid and lets the user narrow them by league and by category.
 * The constructor builds a context menu of championships grouped by country, works out which
 * league to show, counts matching items, checks the four category boxes under the stop guard, and
 * then fills the grid once. The menu handler and every checkbox handler refill the grid through
 * RemplirListView. Category choices are written into the shared frmSaisiesBoutons.FiltreInfos
 * array, which RemplirListView reads per row. Each fill opens and closes its own SQL Server
 * Compact connection and runs extra lookups to build the subject text.
 */
using System;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using System.Data;

using System.ComponentModel;
using System.Drawing;

namespace FENSARA
{
    partial class info_ligue : UserControl
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; it owns the context menu strip, and
            // the base call disposes the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.linkLabel_message = new System.Windows.Forms.LinkLabel();
            this.label_sujet = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label_le = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.auteur_sujet = new System.Windows.Forms.DataGridView();
            this.Sujet = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Nat = new System.Windows.Forms.DataGridViewImageColumn();
            this.button3 = new System.Windows.Forms.Button();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.auteur_sujet)).BeginInit();
            this.SuspendLayout();
            // 
            // linkLabel_message
            // 
            this.linkLabel_message.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.linkLabel_message.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabel_message.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.linkLabel_message.Location = new System.Drawing.Point(3, 37);
            this.linkLabel_message.Name = "linkLabel_message";
            this.linkLabel_message.Size = new System.Drawing.Size(522, 184);
            this.linkLabel_message.TabIndex = 3;
            this.linkLabel_message.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            // 
            // label_sujet
            // 
            this.label_sujet.AutoSize = true;
            this.label_sujet.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_sujet.Location = new System.Drawing.Point(-1, 9);
            this.label_sujet.Name = "label_sujet";
            this.label_sujet.Size = new System.Drawing.Size(35, 15);
            this.label_sujet.TabIndex = 2;
            this.label_sujet.Text = "Sujet";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.AutoSize = true;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.linkLabel_message);
            this.panel1.Controls.Add(this.label_sujet);
            this.panel1.Controls.Add(this.label_le);
            this.panel1.Location = new System.Drawing.Point(3, 285);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(530, 241);
            this.panel1.TabIndex = 4;
            // 
            // label_le
            // 
            this.label_le.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_le.AutoSize = true;
            this.label_le.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_le.Location = new System.Drawing.Point(456, 9);
            this.label_le.Name = "label_le";
            this.label_le.Size = new System.Drawing.Size(69, 15);
            this.label_le.TabIndex = 0;
            this.label_le.Text = "01/07/2010";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(418, 77);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(80, 17);
            this.checkBox1.TabIndex = 6;
            this.checkBox1.Text = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new System.Drawing.Point(418, 129);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(80, 17);
            this.checkBox2.TabIndex = 7;
            this.checkBox2.Text = "checkBox2";
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.checkBox3.Location = new System.Drawing.Point(418, 180);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(80, 17);
            this.checkBox3.TabIndex = 8;
            this.checkBox3.Text = "checkBox3";
            this.checkBox3.UseVisualStyleBackColor = true;
            this.checkBox3.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
            // 
            // checkBox4
            // 
            this.checkBox4.AutoSize = true;
            this.checkBox4.Location = new System.Drawing.Point(418, 231);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new System.Drawing.Size(80, 17);
            this.checkBox4.TabIndex = 9;
            this.checkBox4.Text = "checkBox4";
            this.checkBox4.UseVisualStyleBackColor = true;
            this.checkBox4.CheckedChanged += new System.EventHandler(this.checkBox4_CheckedChanged);
            // 
            // auteur_sujet
            // 
            this.auteur_sujet.AllowUserToAddRows = false;
            this.auteur_sujet.AllowUserToDeleteRows = false;
            this.auteur_sujet.AllowUserToResizeColumns = false;
            this.auteur_sujet.AllowUserToResizeRows = false;
            this.auteur_sujet.BackgroundColor = System.Drawing.Color.White;
            this.auteur_sujet.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.auteur_sujet.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.auteur_sujet.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Sujet,
            this.Nat});
            this.auteur_sujet.Location = new System.Drawing.Point(3, 4);
            this.auteur_sujet.MultiSelect = false;
            this.auteur_sujet.Name = "auteur_sujet";
            this.auteur_sujet.ReadOnly = true;
            this.auteur_sujet.RowHeadersVisible = false;
            this.auteur_sujet.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.auteur_sujet.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.auteur_sujet.Size = new System.Drawing.Size(392, 275);
            this.auteur_sujet.TabIndex = 5;
            this.auteur_sujet.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.auteur_sujet_CellPainting);
            // 
            // Sujet
            // 
            this.Sujet.HeaderText = "Sujet :";
            this.Sujet.Name = "Sujet";
            this.Sujet.ReadOnly = true;
            this.Sujet.Width = 345;
            // 
            // Nat
            // 
            this.Nat.HeaderText = "";
            this.Nat.Name = "Nat";
            this.Nat.ReadOnly = true;
            this.Nat.Width = 25;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(409, 5);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(106, 33);
            this.button3.TabIndex = 10;
            this.button3.Text = "button3";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            // 
            // info_ligue
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.button3);
            this.Controls.Add(this.checkBox4);
            this.Controls.Add(this.checkBox3);
            this.Controls.Add(this.checkBox2);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.auteur_sujet);
            this.Controls.Add(this.panel1);
            this.Name = "info_ligue";
            this.Size = new System.Drawing.Size(537, 537);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.auteur_sujet)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Column 0 holds the subject text and column 1 the country flag; each row's Tag holds its
        /// info_id.
        /// </summary>
        public DataGridView auteur_sujet;
        public LinkLabel linkLabel_message;
        public Label label_sujet;
        private Panel panel1;
        public Label label_le;
        private CheckBox checkBox1;
        private CheckBox checkBox2;
        private CheckBox checkBox3;
        private CheckBox checkBox4;
        private Button button3;
        private ContextMenuStrip contextMenuStrip1;
        private DataGridViewTextBoxColumn Sujet;
        private DataGridViewImageColumn Nat;
    }
}


namespace FENSARA
{
	public partial class info_ligue : System.Windows.Forms.UserControl
	{
        public Int32 ligue_id;
        public Int32 Nb_filtre;
        /// <summary>
        /// While nonzero, RemplirListView returns at once; the constructor raises it so checking
        /// the four boxes does not trigger four refills.
        /// </summary>
        public Int32 stop;
        /// <summary>
        /// 1 means the league comes from the user's team; a menu choice resets it to 0.
        /// </summary>
        public Int32 Team;
        /// <param name="idl">its id</param>
        /// <param name="equipe">0:in ligue 1:in my team</param>
        public info_ligue(Int32 idl,Int32 equipe)
		{
			// Requis pour la prise en charge du Concepteur windows Form
			InitializeComponent();
			// May be replaced below by the team's league when equipe is 1.
			ligue_id=idl;
            Team = equipe;
            auteur_sujet.Columns[0].HeaderText =frmSaisiesBoutons.RM.GetString("MESSAGE_SUJET");
            Int32 nbinfos = 0;
            button3.Text = frmSaisiesBoutons.RM.GetString("SOUS_MENU_CHAMP");
            // The connection is closed and disposed in the finally block whatever happens in the
            // try.
            SqlCeConnection con = new SqlCeConnection(connexion_bdd.ConnexionString);
            try
            {
            
               con.Open();
                // The first entry, tagged 0, shows every league: mi2_Click then passes 0 with Team
                // 0, which removes the league filter.
                contextMenuStrip1.Items.Clear();
                ToolStripMenuItem item = new ToolStripMenuItem();
                item.Text = frmSaisiesBoutons.RM.GetString("SCOUT_TOUS");
                item.Tag = 0;
                item.Click += new EventHandler(mi2_Click);
                item.Image = new Bitmap("images/pays/Globe.png");
                contextMenuStrip1.Items.Add(item);
                
                // One submenu per country in CorrespondancePays, added only if that country has at
                // least one championship.
                for (Int32 j = 0; j < frmSaisiesBoutons.CorrespondancePays.Length; j++)
                {
                    SqlCeCommand command = new SqlCeCommand("SELECT COUNT(*) FROM DYN_championnat WHERE championnat_pays=@pays", con);
                    command.Parameters.AddWithValue("@pays", frmSaisiesBoutons.CorrespondancePays[j]);
                    if (Convert.ToInt32(command.ExecuteScalar()) > 0)
                    {
                        

                        ToolStripMenuItem menupays = new ToolStripMenuItem();
                        // The label comes from the resource key built as "PAYS_" plus the
                        // country's abbreviation.
                        menupays.Text = frmSaisiesBoutons.RM.GetString("PAYS_" + frmSaisiesBoutons.ListePays[frmSaisiesBoutons.CorrespondancePays[j]].Abrev);
                        try
                        {
                            // A missing flag file leaves the submenu without an image; the
                            // exception is swallowed.
                            menupays.Image = new Bitmap("images/pays/" + frmSaisiesBoutons.ListePays[frmSaisiesBoutons.CorrespondancePays[j]].Abrev + ".png");
                        }
                        catch { }

                        // Reuses the same command and its @pays parameter; championships are
                        // listed by ascending division.
                        command.CommandText = "SELECT nom_championnat, id, abreviation_logo FROM DYN_championnat WHERE championnat_pays=@pays ORDER BY division ASC";
                        IDataReader read = command.ExecuteReader();
                        while (read.Read())
                        {
                            ToolStripMenuItem mi2 = new ToolStripMenuItem();
                            mi2.Text = Convert.ToString(read["nom_championnat"]);
                            try
                            {
                                mi2.Image = new Bitmap("images\\logos\\Ligues\\small\\" + Convert.ToString(read["abreviation_logo"]) + ".png");
                            }
                            catch
                            { }
                            mi2.Click += new EventHandler(mi2_Click);
                            // The championship id in Tag is what mi2_Click reads back as the new
                            // league.
                            mi2.Tag = Convert.ToInt32(read["id"]);
                            menupays.DropDownItems.Add(mi2);
                        }
                        // The reader is disposed before the next command runs on the same
                        // connection.
                        read.Dispose();
                        contextMenuStrip1.Items.Add(menupays);
                    }
                    command.Dispose();

                }

               String filtre=string.Empty;
                // For the team view the league is replaced by the championship of the user's team
                // (frmSaisiesBoutons.equipe_id).
                if (equipe == 1)
                {
                    SqlCeCommand command = new SqlCeCommand("SELECT championnat_id FROM DYN_equipe WHERE id_equipe=@equipe", con);
                    command.Parameters.AddWithValue("@equipe", frmSaisiesBoutons.equipe_id);
                    ligue_id = Convert.ToInt32(command.ExecuteScalar());
                    command.Dispose();
                    filtre = "WHERE ligue_id=@ligue";
                }
                else if (equipe==0 && idl==0)
                {
                    filtre="";
                }
                else
                {   
                    filtre = "WHERE ligue_id=@ligue";
                }
              // The count is only used to choose between the empty message and filling the grid;
              // it ignores FiltreInfos, so a nonzero count can still give an empty grid.
              SqlCeCommand command1 = new SqlCeCommand("SELECT COUNT(*) FROM DYN_info_ligue "+filtre+"", con);
              if (filtre.Length > 0)
              {
                  command1.Parameters.AddWithValue("@ligue", ligue_id);
              }
              nbinfos = Convert.ToInt32(command1.ExecuteScalar());
              command1.Dispose();
        }
        catch (Exception ex)
        {
           // If the failure happens before the count runs, nbinfos stays 0 and the empty message
           // is shown.
           calculs.Erreur("info ligue ee" + ex.Message);
        }
        finally
        {
           con.Close();
            con.Dispose();
        }
            checkBox1.Text = frmSaisiesBoutons.RM.GetString("INFO_LIGUE_RUMEUR");
            checkBox2.Text = frmSaisiesBoutons.RM.GetString("INFO_LIGUE_SIGNATURE");
            checkBox3.Text = frmSaisiesBoutons.RM.GetString("INFO_LIGUE_CALENDRIER3");
            checkBox4.Text = frmSaisiesBoutons.RM.GetString("INFO_LIGUE_BLESSURE");
            // Setting Checked to true raises CheckedChanged, which writes 1 into FiltreInfos; with
            // stop at 1 those handlers skip the refill, so each new control turns all four
            // categories back on.
            stop = 1;
            checkBox1.Checked = true;
            checkBox2.Checked = true;
            checkBox3.Checked = true;
            checkBox4.Checked = true;
            stop = 0;
	        // With no items the message is shown and the grid is left empty.
	        if (nbinfos ==0)
			{
                linkLabel_message.Text=frmSaisiesBoutons.RM.GetString("INFO_LIGUE_ERREUR");
 				return;
			}
            // Passes the original arguments; for equipe 1 the filter still applies, because the
            // branch tests equipe and binds the updated ligue_id field.
            RemplirListView(idl, equipe);
	    }
        /// <summary>
        /// Tag 0 means all leagues and any other value is a championship id. Team is set to 0 so
        /// the chosen league is used rather than the team's.
        /// </summary>
        void mi2_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem selectedItem = (ToolStripMenuItem)sender;
            ligue_id = Convert.ToInt32(selectedItem.Tag);
            Team = 0;
            RemplirListView(ligue_id, Team);
        }

        /// <summary>
        /// Refills the grid with items newest first. Branch choice: equipe 1 or a nonzero idl adds
        /// the league filter. Note that the middle branch tests the Team field, not the equipe
        /// argument. Example: choosing championship 12 gives idl 12 and Team 0, which filters on
        /// ligue_id 12; choosing "all" gives 0 and 0, with no filter.
        /// </summary>
        public void RemplirListView(Int32 idl,Int32 equipe)
        {
            if (stop == 0)
            {
                SqlCeConnection con = new SqlCeConnection(connexion_bdd.ConnexionString);
                try
                {
                    // Existing rows are removed before loading, so vv below always matches the
                    // index of the row just added.
                    auteur_sujet.Rows.Clear();

                    con.Open();

                    String filtre = "";
                    if (equipe == 1)
                    {
                        filtre = "AND ligue_id=@ligue";
                    }
                    else if (Team==0 && idl==0)
                    {
                        filtre = "";
                    }
                    else
                    {
                        filtre = "AND ligue_id=@ligue";
                    }
                    auteur_sujet.Rows.Clear();
                    // The inner joins drop items whose league has no championship or country row;
                    // the filter text is appended before ORDER BY.
                    SqlCeCommand comInfos = new SqlCeCommand("SELECT DYN_pays.abreviation,DYN_info_ligue.date, DYN_info_ligue.ligue_id, DYN_info_ligue.info_id, DYN_info_ligue.type, info1, info2, info3, info4, info5, info6, info7, info8, info9 FROM DYN_info_ligue, DYN_pays, DYN_championnat WHERE DYN_pays.id=DYN_championnat.championnat_pays AND DYN_championnat.id=DYN_info_ligue.ligue_id " + filtre + " ORDER BY info_id DESC", con);
                    if (filtre.Length > 0)
                    {
                        comInfos.Parameters.AddWithValue("@ligue", ligue_id);
                    }
                    IDataReader reader = comInfos.ExecuteReader();
                    // Index of the next row to fill; it grows only for rows that pass the category
                    // filter.
                    Int32 vv = 0;
                    while (reader.Read())
                    {
                        // FiltreInfos is indexed by the item type; a type beyond the array's
                        // length throws and ends the fill through the catch below.
                        if (frmSaisiesBoutons.FiltreInfos[Convert.ToInt32(reader["type"])] == 1)
                        {
                            auteur_sujet.Rows.Add();
                            // The flag is named after the country abbreviation; unlike the menu
                            // images this load is not wrapped, so a missing file ends the fill
                            // through the catch.
                            auteur_sujet.Rows[vv].Cells[1].Value = new Bitmap("images/pays/" + reader["abreviation"].ToString() + ".png");

                            Int32 IDequipe = 0;
                            Int32 joueur_id = 0;
                            String nom="";
                         

                            SqlCeCommand com = new SqlCeCommand("", con);
                            // Base subject text for the type; the cases below append to it or
                            // replace it, and types 3, 4 and 5 keep it as is.
                            auteur_sujet.Rows[vv].Cells[0].Value = frmSaisiesBoutons.SujetsInfos[Convert.ToInt32(reader["type"])];
                            switch (Convert.ToInt32(reader["type"]))
                            {
                                // Types 1 and 2 append the short name of the team stored in info2.
                                case 1:
                                    Int32 IDequipe2 = Convert.ToInt32(reader["info2"]);
                                    com = new SqlCeCommand("SELECT nom_court_equipe FROM DYN_equipe WHERE id_equipe=@id", con);
                                    com.Parameters.AddWithValue("@id", IDequipe2);
                                    String nom1 = Convert.ToString(com.ExecuteScalar());
                                    auteur_sujet.Rows[vv].Cells[0].Value += " " + nom1;
                                    break;
                                case 2:
                                    Int32 IDequipe1 = Convert.ToInt32(reader["info2"]);
                                    com = new SqlCeCommand("SELECT nom_court_equipe FROM DYN_equipe WHERE id_equipe=@id", con);
                                    com.Parameters.AddWithValue("@id", IDequipe1);
                                    String nom2 = Convert.ToString(com.ExecuteScalar());
                                    auteur_sujet.Rows[vv].Cells[0].Value += " " + nom2;
                                    break;
                                // Type 6 combines the player in info1 and the team in info2, and
                                // info3 picks one of seven phrases. Example: player "A", team "B",
                                // info3 2 gives "B <phrase> A". Any value outside 0 to 6 keeps the
                                // base subject.
                                case 6:
                                    IDequipe = Convert.ToInt32(reader["info2"]);
                                    joueur_id = Convert.ToInt32(reader["info1"]);
                                    com = new SqlCeCommand("SELECT joueur_nom FROM DYN_joueur WHERE joueur_id=@id", con);
                                    com.Parameters.AddWithValue("@id", joueur_id);
                                    nom = Convert.ToString(com.ExecuteScalar());
                                    com = new SqlCeCommand("SELECT nom_court_equipe FROM DYN_equipe WHERE id_equipe=@id", con);
                                    com.Parameters.AddWithValue("@id", IDequipe);
                                    String nom5 = Convert.ToString(com.ExecuteScalar());
                                    Int32 numero_mess = Convert.ToInt32(reader["info3"]);


                                    if (numero_mess == 0)
                                    {
                                        auteur_sujet.Rows[vv].Cells[0].Value = nom + " " + frmSaisiesBoutons.RM.GetString("INFO_LIGUE_TITRE_6_0") + " " + nom5 + " ?";
                                    }
                                    else if (numero_mess == 1)
                                    {
                                        auteur_sujet.Rows[vv].Cells[0].Value = nom + " " + frmSaisiesBoutons.RM.GetString("INFO_LIGUE_TITRE_6_1") + " " + nom5;
                                    }
                                    else if (numero_mess == 2)
                                    {
                                        auteur_sujet.Rows[vv].Cells[0].Value = nom5 + " " + frmSaisiesBoutons.RM.GetString("INFO_LIGUE_TITRE_6_2") + " " + nom;
                                    }
                                    else if (numero_mess == 3)
                                    {
                                        auteur_sujet.Rows[vv].Cells[0].Value = nom + " " + frmSaisiesBoutons.RM.GetString("INFO_LIGUE_TITRE_6_3") + " " + nom5 + " ?";
                                    }
                                    else if (numero_mess == 4)
                                    {
                                        auteur_sujet.Rows[vv].Cells[0].Value = nom + " " + frmSaisiesBoutons.RM.GetString("INFO_LIGUE_TITRE_6_4") + " " + nom5 + " ?";
                                    }
                                    else if (numero_mess == 5)
                                    {
                                        auteur_sujet.Rows[vv].Cells[0].Value = nom + " " + frmSaisiesBoutons.RM.GetString("INFO_LIGUE_TITRE_6_5") + " " + nom5;
                                    }
                                    else if (numero_mess == 6)
                                    {
                                        auteur_sujet.Rows[vv].Cells[0].Value = nom + " " + frmSaisiesBoutons.RM.GetString("INFO_LIGUE_TITRE_6_6") + " " + nom5 + " ?";
                                    }

                                    // The phrase number stays on the cell's Tag.
                                    auteur_sujet.Rows[vv].Cells[0].Tag = numero_mess;

                                    break;
                                // Type 7 puts the team name from info2 before the base subject.
                                case 7:
                                    IDequipe = Convert.ToInt32(reader["info2"]);
                                    com = new SqlCeCommand("SELECT nom_court_equipe FROM DYN_equipe WHERE id_equipe=@id", con);
                                    com.Parameters.AddWithValue("@id", IDequipe);
                                    String nom7 = Convert.ToString(com.ExecuteScalar());
                                    auteur_sujet.Rows[vv].Cells[0].Value = nom7 + " " + auteur_sujet.Rows[vv].Cells[0].Value;
                                    break;

                                // Types 8 and 9 append the name of the player in info1.
                                case 8:
                                    joueur_id = Convert.ToInt32(reader["info1"]);
                                    com = new SqlCeCommand("SELECT joueur_nom FROM DYN_joueur WHERE joueur_id=@id", con);
                                    com.Parameters.AddWithValue("@id", joueur_id);
                                    nom = Convert.ToString(com.ExecuteScalar());
                                    auteur_sujet.Rows[vv].Cells[0].Value += " " + nom;
                                    break;

                                case 9:
                                    joueur_id = Convert.ToInt32(reader["info1"]);
                                    com = new SqlCeCommand("SELECT joueur_nom FROM DYN_joueur WHERE joueur_id=@id", con);
                                    com.Parameters.AddWithValue("@id", joueur_id);
                                    nom = Convert.ToString(com.ExecuteScalar());
                                    auteur_sujet.Rows[vv].Cells[0].Value += " " + nom;
                                    break;

                            }


                            // Each added row gets its own style with a 9 pt regular font.
                            DataGridViewCellStyle couleur = new DataGridViewCellStyle();
                            couleur.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Regular);
                            auteur_sujet.Rows[vv].DefaultCellStyle = couleur;
                            // Keeps info_id on the row so the item can be identified from the
                            // grid.
                            auteur_sujet.Rows[vv].Tag = Convert.ToInt32(reader["info_id"]);
                            vv++;
                        }
                    }
                    reader.Dispose();

                    // Leaves the first row selected whenever the grid has rows.
                    if (auteur_sujet.Rows.Count > 0)
                    {
                        auteur_sujet.Rows[0].Selected = false;
                        auteur_sujet.Rows[0].Selected = true;
                    }
                }
                catch (Exception ex)
                {
                    // Rows added before a failure stay in the grid.
                    calculs.Erreur( ex.Message);
                }
                finally
                {
                    con.Close();
                    con.Dispose();
                }
            }
        }

        /// <summary>
        /// This box controls type 6, box 2 types 1 to 3, box 3 types 4, 5 and 7, and box 4 types 8
        /// and 9; index 0 is never set by these handlers.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked)
            {
                frmSaisiesBoutons.FiltreInfos[6] = 1;  
            }
            else
            {
                 frmSaisiesBoutons.FiltreInfos[6] = 0;  
            }
            RemplirListView(ligue_id,Team);
        }

        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox2.Checked)
            {
                frmSaisiesBoutons.FiltreInfos[1] = 1;
                frmSaisiesBoutons.FiltreInfos[2] = 1;
                frmSaisiesBoutons.FiltreInfos[3] = 1;

            }
            else
            {
                 frmSaisiesBoutons.FiltreInfos[1] = 0;
                frmSaisiesBoutons.FiltreInfos[2] = 0;
                 frmSaisiesBoutons.FiltreInfos[3] = 0;
            }
            RemplirListView(ligue_id,Team);
        }

        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox3.Checked)
            {
                frmSaisiesBoutons.FiltreInfos[4] = 1;
                frmSaisiesBoutons.FiltreInfos[5] = 1;
                frmSaisiesBoutons.FiltreInfos[7] = 1;
            }
            else
            {
                frmSaisiesBoutons.FiltreInfos[4] = 0;
                frmSaisiesBoutons.FiltreInfos[5] = 0;
                frmSaisiesBoutons.FiltreInfos[7] = 0;
            }
            RemplirListView(ligue_id,Team);
        }

        private void checkBox4_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox4.Checked)
            {
                frmSaisiesBoutons.FiltreInfos[8] = 1;
                frmSaisiesBoutons.FiltreInfos[9] = 1;
            }
            else
            {
                frmSaisiesBoutons.FiltreInfos[8] = 0;
                frmSaisiesBoutons.FiltreInfos[9] = 0;    
            }
            RemplirListView(ligue_id,Team);
        }

        /// <summary>
        /// Opens the league menu at the current mouse position.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {   
            Point p;
            Point pointeur=Cursor.Position;
            p = new Point(pointeur.X, Cursor.Position.Y);
            
            contextMenuStrip1.Show(p);
        }

        /// <summary>
        /// Only the header row (RowIndex below 0) is custom drawn: a background bitmap read from
        /// disk on each paint, then the header text using font settings from frmSaisiesBoutons. If
        /// the font cannot be built, the text is skipped but the background stays. Handled stops
        /// the default header drawing.
        /// </summary>
        private void auteur_sujet_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                using (SolidBrush couleur = new SolidBrush(Color.White))
                using (Bitmap colonne = new Bitmap("images/design/in game/colonne.bmp"))
                {
                    e.Graphics.DrawImage(colonne, e.CellBounds);
                    try
                    {
                        using (System.Drawing.Font police = new System.Drawing.Font(frmSaisiesBoutons.DatagridColumnPolice, frmSaisiesBoutons.DatagridColumnTaille, frmSaisiesBoutons.DatagridColumnFontStyle))
                            e.Graphics.DrawString(auteur_sujet.Columns[e.ColumnIndex].HeaderText, police, couleur, new Point(e.CellBounds.X +frmSaisiesBoutons.DatagridColumnTextePositionX, frmSaisiesBoutons.DatagridColumnTextePositionY));
                    }
                    catch { }
                }
                e.Handled = true;
            }
        }

	}
}
