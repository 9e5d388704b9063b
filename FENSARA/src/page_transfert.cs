/*
 * A WinForms control that lists players linked to contract rows involving the current team
 * (frmSaisiesBoutons.equipe_id). It shows three read-only grids, one for each value of
 * DYN_contrat.accepte: 0, then 1, then 2 or 3. The constructor builds the layout and replaces the
 * column headers with localized text from frmSaisiesBoutons.RM. It then opens one SqlCe connection
 * and hands it to the three fill methods in turn; each fill clears its own grid and stores each
 * player's joueur_id in the row Tag. Clicking a cell copies that id into the static
 * frmSaisiesBoutons.Joueuri and opens contextMenuStrip1. The Paint handlers draw each panel's
 * title band, and one shared CellPainting handler draws the column headers of all three grids.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Globalization;

namespace FENSARA
{
    /// <summary>
    /// The constructor loads all data once; nothing in this class fills the grids again after that.
    /// </summary>
    public class page_transfert : UserControl
    {
        /// <summary>
        /// The designer container. contextMenuStrip1 is created with it, so Dispose releases the
        /// menu through it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds dataGridView2, which Remplir_futurs_mvt fills. Its Paint handler draws the
        /// TRANSFERT_MVT title above the grid.
        /// </summary>
        private Panel panel_offre_transfert;
        /// <summary>
        /// Holds dataGridView3, which Remplir_envoyes fills. Its Paint handler draws the
        /// TRANSFERT_ENVOYE title.
        /// </summary>
        private Panel panel_arrive;
        /// <summary>
        /// Holds dataGridView1, which Remplir fills. Every panel Paint handler uses this panel's
        /// Width as the length of its title rule, including the handlers for the narrower panels.
        /// </summary>
        private Panel panel_contrat_encours;
        /// <summary>
        /// Columns in AddRange order: name, height, positions, flag, star image, end date. The
        /// constructor and Remplir address cells by these indexes, so reordering the columns breaks
        /// both.
        /// </summary>
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn Nom;
        private DataGridViewTextBoxColumn Taille;
        private DataGridViewTextBoxColumn Poste;
        private DataGridViewImageColumn Nationalite;
        /// <summary>
        /// An image column in spite of its header "Moyenne": Remplir puts a star bitmap here, and
        /// the constructor renames the header to LISTE_NIVEAU.
        /// </summary>
        private DataGridViewImageColumn Valeur;
        private DataGridViewTextBoxColumn Fin;
        /// <summary>
        /// Public, but no menu items are added in this class. The three click handlers only set
        /// Joueuri and then show the menu.
        /// </summary>
        public ContextMenuStrip contextMenuStrip1;
        /// <summary>
        /// Columns by index: name, positions, flag, start date. This grid has no height column and
        /// no rating column.
        /// </summary>
        private DataGridView dataGridView2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewImageColumn dataGridViewImageColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        /// <summary>
        /// Columns by index: name, positions, flag, star image. dataGridViewTextBoxColumn6 is an
        /// image column and receives the star bitmap.
        /// </summary>
        private DataGridView dataGridView3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewImageColumn dataGridViewImageColumn2;
        private DataGridViewImageColumn dataGridViewTextBoxColumn6;
        /// <summary>
        /// Disposes the designer container, and with it the context menu, before the base control
        /// cleans up the panels and grids.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if ((disposing && (this.components != null)))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out one 534x242 panel at the top and two 262x274 panels side by side at y=251. All
        /// three grids are read-only, allow no user-added rows and allow single selection only.
        /// Their selection colours equal the normal colours, so a clicked row does not look
        /// highlighted. All three grids send CellPainting to dataGridView1_CellPainting. Each
        /// SuspendLayout or BeginInit is paired with a ResumeLayout or EndInit at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel_offre_transfert = new System.Windows.Forms.Panel();
            this.dataGridView2 = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel_arrive = new System.Windows.Forms.Panel();
            this.dataGridView3 = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewImageColumn2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewImageColumn();
            this.panel_contrat_encours = new System.Windows.Forms.Panel();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Nom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Taille = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Poste = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Nationalite = new System.Windows.Forms.DataGridViewImageColumn();
            this.Valeur = new System.Windows.Forms.DataGridViewImageColumn();
            this.Fin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.panel_offre_transfert.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            this.panel_arrive.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView3)).BeginInit();
            this.panel_contrat_encours.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel_offre_transfert
            // 
            this.panel_offre_transfert.Controls.Add(this.dataGridView2);
            this.panel_offre_transfert.Location = new System.Drawing.Point(0, 251);
            this.panel_offre_transfert.Name = "panel_offre_transfert";
            this.panel_offre_transfert.Size = new System.Drawing.Size(262, 274);
            this.panel_offre_transfert.TabIndex = 1;
            this.panel_offre_transfert.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_offre_transfert_Paint);
            // 
            // dataGridView2
            // 
            this.dataGridView2.AllowUserToAddRows = false;
            this.dataGridView2.AllowUserToOrderColumns = true;
            this.dataGridView2.AllowUserToResizeRows = false;
            this.dataGridView2.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewImageColumn1,
            this.dataGridViewTextBoxColumn4});
            this.dataGridView2.GridColor = System.Drawing.Color.LightGray;
            this.dataGridView2.Location = new System.Drawing.Point(3, 47);
            this.dataGridView2.MultiSelect = false;
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.ReadOnly = true;
            this.dataGridView2.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dataGridView2.RowHeadersVisible = false;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridView2.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView2.Size = new System.Drawing.Size(256, 224);
            this.dataGridView2.TabIndex = 6;
            this.dataGridView2.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView2_CellContentClick);
            this.dataGridView2.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView1_CellPainting);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "Nom";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "Poste";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Width = 40;
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.HeaderText = "Nat";
            this.dataGridViewImageColumn1.Image = global::FENSARA.Properties.Resources.AVANT;
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.ReadOnly = true;
            this.dataGridViewImageColumn1.Width = 30;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.HeaderText = "Fin";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Width = 70;
            // 
            // panel_arrive
            // 
            this.panel_arrive.Controls.Add(this.dataGridView3);
            this.panel_arrive.Location = new System.Drawing.Point(272, 251);
            this.panel_arrive.Name = "panel_arrive";
            this.panel_arrive.Size = new System.Drawing.Size(262, 274);
            this.panel_arrive.TabIndex = 2;
            this.panel_arrive.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_arrive_Paint);
            // 
            // dataGridView3
            // 
            this.dataGridView3.AllowUserToAddRows = false;
            this.dataGridView3.AllowUserToOrderColumns = true;
            this.dataGridView3.AllowUserToResizeRows = false;
            this.dataGridView3.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView3.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView3.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn5,
            this.dataGridViewImageColumn2,
            this.dataGridViewTextBoxColumn6});
            this.dataGridView3.GridColor = System.Drawing.Color.LightGray;
            this.dataGridView3.Location = new System.Drawing.Point(0, 47);
            this.dataGridView3.MultiSelect = false;
            this.dataGridView3.Name = "dataGridView3";
            this.dataGridView3.ReadOnly = true;
            this.dataGridView3.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dataGridView3.RowHeadersVisible = false;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridView3.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView3.Size = new System.Drawing.Size(262, 224);
            this.dataGridView3.TabIndex = 7;
            this.dataGridView3.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView3_CellContentClick);
            this.dataGridView3.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView1_CellPainting);
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "Nom";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.HeaderText = "Poste";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.Width = 35;
            // 
            // dataGridViewImageColumn2
            // 
            this.dataGridViewImageColumn2.HeaderText = "Nat";
            this.dataGridViewImageColumn2.Image = global::FENSARA.Properties.Resources.AVANT;
            this.dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            this.dataGridViewImageColumn2.ReadOnly = true;
            this.dataGridViewImageColumn2.Width = 30;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.HeaderText = "Niveau";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dataGridViewTextBoxColumn6.Width = 75;
            // 
            // panel_contrat_encours
            // 
            this.panel_contrat_encours.Controls.Add(this.dataGridView1);
            this.panel_contrat_encours.Location = new System.Drawing.Point(0, 3);
            this.panel_contrat_encours.Name = "panel_contrat_encours";
            this.panel_contrat_encours.Size = new System.Drawing.Size(534, 242);
            this.panel_contrat_encours.TabIndex = 0;
            this.panel_contrat_encours.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_contrat_sent_Paint);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToOrderColumns = true;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Nom,
            this.Taille,
            this.Poste,
            this.Nationalite,
            this.Valeur,
            this.Fin});
            this.dataGridView1.GridColor = System.Drawing.Color.LightGray;
            this.dataGridView1.Location = new System.Drawing.Point(3, 38);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dataGridView1.RowHeadersVisible = false;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridView1.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView1.Size = new System.Drawing.Size(531, 201);
            this.dataGridView1.TabIndex = 5;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView1_CellPainting);
            // 
            // Nom
            // 
            this.Nom.HeaderText = "Nom";
            this.Nom.Name = "Nom";
            this.Nom.ReadOnly = true;
            this.Nom.Width = 194;
            // 
            // Taille
            // 
            this.Taille.HeaderText = "Taille";
            this.Taille.Name = "Taille";
            this.Taille.ReadOnly = true;
            this.Taille.Width = 40;
            // 
            // Poste
            // 
            this.Poste.HeaderText = "Poste";
            this.Poste.Name = "Poste";
            this.Poste.ReadOnly = true;
            this.Poste.Width = 40;
            // 
            // Nationalite
            // 
            this.Nationalite.HeaderText = "Nat";
            this.Nationalite.Image = global::FENSARA.Properties.Resources.AVANT;
            this.Nationalite.Name = "Nationalite";
            this.Nationalite.ReadOnly = true;
            this.Nationalite.Width = 30;
            // 
            // Valeur
            // 
            this.Valeur.HeaderText = "Moyenne";
            this.Valeur.Name = "Valeur";
            this.Valeur.ReadOnly = true;
            this.Valeur.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Valeur.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // Fin
            // 
            this.Fin.HeaderText = "Fin";
            this.Fin.Name = "Fin";
            this.Fin.ReadOnly = true;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            // 
            // page_transfert
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel_arrive);
            this.Controls.Add(this.panel_offre_transfert);
            this.Controls.Add(this.panel_contrat_encours);
            this.Name = "page_transfert";
            this.Size = new System.Drawing.Size(537, 537);
            this.panel_offre_transfert.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            this.panel_arrive.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView3)).EndInit();
            this.panel_contrat_encours.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }


        /// <summary>
        /// InitializeComponent must run first, because the header assignments below index into
        /// columns that it creates.
        /// </summary>
        public page_transfert()
        {
            // Builds the panels, grids and columns that every following line uses.
            InitializeComponent();

            // Replaces the designer's header text for dataGridView1 by column index. Column 4
            // ("Moyenne" in the designer) becomes LISTE_NIVEAU, and column 5 becomes CONTRAT_2.
            this.dataGridView1.Columns[0].HeaderText = frmSaisiesBoutons.RM.GetString("LISTE_NOM");
            this.dataGridView1.Columns[1].HeaderText = frmSaisiesBoutons.RM.GetString("LISTE_TAILLE");
            this.dataGridView1.Columns[2].HeaderText = frmSaisiesBoutons.RM.GetString("LISTE_POSTE");
            this.dataGridView1.Columns[3].HeaderText = frmSaisiesBoutons.RM.GetString("LISTE_NAT");
            this.dataGridView1.Columns[4].HeaderText = frmSaisiesBoutons.RM.GetString("LISTE_NIVEAU");
            this.dataGridView1.Columns[5].HeaderText = frmSaisiesBoutons.RM.GetString("CONTRAT_2");

            // Column 3 of dataGridView2 gets TRANSFERT_DEBUT, matching the start date that
            // Remplir_futurs_mvt writes into it.
            this.dataGridView2.Columns[0].HeaderText = frmSaisiesBoutons.RM.GetString("LISTE_NOM");
            this.dataGridView2.Columns[1].HeaderText = frmSaisiesBoutons.RM.GetString("LISTE_POSTE");
            this.dataGridView2.Columns[2].HeaderText = frmSaisiesBoutons.RM.GetString("LISTE_NAT");
            this.dataGridView2.Columns[3].HeaderText = frmSaisiesBoutons.RM.GetString("TRANSFERT_DEBUT");

            // Column 3 of dataGridView3 gets LISTE_NIVEAU, matching the star image that
            // Remplir_envoyes writes into it.
            this.dataGridView3.Columns[0].HeaderText = frmSaisiesBoutons.RM.GetString("LISTE_NOM");
            this.dataGridView3.Columns[1].HeaderText = frmSaisiesBoutons.RM.GetString("LISTE_POSTE");
            this.dataGridView3.Columns[2].HeaderText = frmSaisiesBoutons.RM.GetString("LISTE_NAT");
            this.dataGridView3.Columns[3].HeaderText = frmSaisiesBoutons.RM.GetString("LISTE_NIVEAU");


            // Each fill method catches its own exceptions. This catch therefore mainly reports
            // failures to build, open or close the connection; in that case all three grids stay
            // empty.
            try
            {
                // One connection is shared by all three fills. Remplir and Remplir_envoyes also
                // run a second command on it while their outer reader is still open.
                SqlCeConnection connexion = new SqlCeConnection(connexion_bdd.ConnexionString);
                connexion.Open();
                // The fills are independent of each other; each clears only its own grid. The
                // order only decides which grid is loaded first.
                Remplir(connexion);
                Remplir_futurs_mvt(connexion);
                Remplir_envoyes(connexion);
                connexion.Close();

            }
            catch (Exception e)
            {
                // The message is the fixed prefix joined directly to the exception text, with no
                // separator.
                calculs.Erreur("page de transfert" + e.Message);
            }
        }

        /// <summary>
        /// Fills dataGridView1 with players whose DYN_contrat row has id_equipe equal to the
        /// current team and accepte=0. The query joins DYN_joueur on the player id and DYN_pays on
        /// nationalite. Each row gets the name, height, positions, flag, star rating and contract
        /// end date, and its Tag holds joueur_id.
        /// </summary>
        private void Remplir(SqlCeConnection connev)
        {
            // Both readers are declared outside the try block, so the finally block can dispose
            // whichever one is still open when an exception interrupts the loop.
            IDataReader dr = null;
            IDataReader dr2 = null;
            try
            {
                // Only players that have a matching DYN_pays row appear, because the joins are
                // inner joins written in the WHERE clause.
                SqlCeCommand cmd = new SqlCeCommand("SELECT joueur_id,taille,aptitude_meneur, aptitude_arriere, aptitude_ailier, aptitude_interieur, aptitude_pivot, joueur_nom,fin_jour, fin_mois, fin_annee, DYN_pays.abreviation, joueur_prenom, moyenne FROM DYN_contrat, DYN_pays, DYN_joueur WHERE DYN_pays.id=DYN_joueur.nationalite AND DYN_joueur.joueur_id=DYN_contrat.id_joueur AND DYN_contrat.id_equipe=@equipe AND DYN_contrat.accepte=0 ", connev);
                cmd.Parameters.AddWithValue("@equipe", frmSaisiesBoutons.equipe_id);
                // Clearing first stops a refill from piling up rows. Because the grid starts
                // empty, i always equals the index of the row that Rows.Add just appended.
                dataGridView1.Rows.Clear();
                int i = 0;
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    dataGridView1.Rows.Add();
                    // Name followed by first name, separated by one space. A NULL in either column
                    // makes the string cast throw. The catch then stops the fill, and the rows
                    // added before it stay in the grid.
                    dataGridView1.Rows[i].Cells[0].Value = (string)dr["joueur_nom"] + " " + (string)dr["joueur_prenom"];
                    // The flag path is relative to the process working directory. A missing file
                    // throws and ends the fill at this player.
                    dataGridView1.Rows[i].Cells[3].Value = new Bitmap("images/pays/" + dr["abreviation"] + ".png");
                    // posName collects the localized abbreviation of each aptitude that is at
                    // least 80, in the fixed order meneur, arriere, ailier, interieur, pivot. virg
                    // records whether an abbreviation has already been added, so "/" goes only
                    // between entries. For example, arriere 85 and ailier 80 with the others lower
                    // gives ABREV_ARRIERE + "/" + ABREV_AILIER. If no aptitude reaches 80, the
                    // cell is empty.
                    string posName = "";
                    int virg = 0;
                    // The first test can assign rather than append, because posName is still empty
                    // at this point.
                    if ((int)dr["aptitude_meneur"] >= 80)
                    {
                        posName = frmSaisiesBoutons.RM.GetString("ABREV_MENEUR");
                        virg = 1;
                    }
                    // The threshold is inclusive: an aptitude of exactly 80 counts.
                    if ((int)dr["aptitude_arriere"] >= 80)
                    {
                        if (virg == 1)
                        {
                            posName = posName + "/" + frmSaisiesBoutons.RM.GetString("ABREV_ARRIERE");
                        }
                        else
                        {
                            posName = posName + frmSaisiesBoutons.RM.GetString("ABREV_ARRIERE");
                        }
                        virg = 1;
                    }
                    if ((int)dr["aptitude_ailier"] >= 80)
                    {
                        if (virg == 1)
                        {
                            posName = posName + "/" + frmSaisiesBoutons.RM.GetString("ABREV_AILIER");
                        }
                        else
                        {
                            posName = posName + frmSaisiesBoutons.RM.GetString("ABREV_AILIER");
                        }
                        virg = 1;
                    }
                    if ((int)dr["aptitude_interieur"] >= 80)
                    {
                        if (virg == 1)
                        {
                            posName = posName + "/" + frmSaisiesBoutons.RM.GetString("ABREV_INTERIEUR");
                        }
                        else
                        {
                            posName = posName + frmSaisiesBoutons.RM.GetString("ABREV_INTERIEUR");
                        }
                        virg = 1;
                    }
                    if ((int)dr["aptitude_pivot"] >= 80)
                    {
                        if (virg == 1)
                        {
                            posName = posName + "/" + frmSaisiesBoutons.RM.GetString("ABREV_PIVOT");
                        }
                        else
                        {
                            posName = posName + frmSaisiesBoutons.RM.GetString("ABREV_PIVOT");
                        }
                        virg = 1;
                    }
                    dataGridView1.Rows[i].Cells[2].Value = posName;
                    // Height is stored as an int value, not as formatted text.
                    dataGridView1.Rows[i].Cells[1].Value = (int)dr["taille"];
                    // If the integer part of moyenne is 1000 or more, the rating is moyenne times
                    // 0.01; for example, 7250 gives 72.5. Otherwise the rating is recomputed from
                    // the player's attributes below.
                    double moye = Convert.ToDouble(dr["moyenne"]);
                    int val = Convert.ToInt32(Math.Floor(moye));
                    if (val >= 1000)
                    {
                        moye = Convert.ToDouble(dr["moyenne"]) * 0.01;
                    }
                    else
                    {
                        // A second query on the same connection, run while dr is still positioned
                        // on the current player.
                        SqlCeCommand cmd2 = new SqlCeCommand("SELECT * FROM DYN_joueur WHERE joueur_id=@joueur", connev);
                        cmd2.Parameters.AddWithValue("@joueur", Convert.ToInt32(dr["joueur_id"]));
                        dr2 = cmd2.ExecuteReader();
                        // If joueur_id matched several rows, the last one would win. If it matches
                        // none, moye keeps the raw moyenne value read above.
                        while (dr2.Read())
                        {
                            // Sums 26 attribute columns as integers. The first column uses a
                            // direct (int) cast, so it must hold exactly an int; the others go
                            // through Convert.ToInt32.
                            moye = (int)dr2["attribut_experience"]
                                + Convert.ToInt32(dr2["attribut_cache_regularite"])
                                + Convert.ToInt32(dr2["attribut_influence"])
                                + Convert.ToInt32(dr2["attribut_placement"])
                                + Convert.ToInt32(dr2["attribut_sang_froid"])
                                + Convert.ToInt32(dr2["attribut_collectif"])
                                + Convert.ToInt32(dr2["attribut_explosivite"])
                                + Convert.ToInt32(dr2["attribut_acc"])
                                + Convert.ToInt32(dr2["attribut_puissance"])
                                + Convert.ToInt32(dr2["attribut_detente"])
                                + Convert.ToInt32(dr2["attribut_endurance"])
                                + Convert.ToInt32(dr2["attribut_vitesse"])
                                + Convert.ToInt32(dr2["attribut_contre"])
                                + Convert.ToInt32(dr2["attribut_rebond_def"])
                                + Convert.ToInt32(dr2["attribut_rebond_off"])
                                + Convert.ToInt32(dr2["attribut_interception"])
                                + Convert.ToInt32(dr2["attribut_defense_ext"])
                                + Convert.ToInt32(dr2["attribut_defense_int"])
                                + Convert.ToInt32(dr2["attribut_creation_shoot"])
                                + Convert.ToInt32(dr2["attribut_tir_interieur"])
                                + Convert.ToInt32(dr2["attribut_penetration"])
                                + Convert.ToInt32(dr2["attribut_passe"])
                                + Convert.ToInt32(dr2["attribut_dribble"])
                                + Convert.ToInt32(dr2["attribut_3_points"])
                                + Convert.ToInt32(dr2["attribut_2_ponts"])
                                + Convert.ToInt32(dr2["attribut_lancer_franc"]);
                            // The divisor 26.0 equals the number of terms summed above and has to
                            // change with them. For example, a sum of 1690 gives 1690 / 26 = 65.0,
                            // and a sum of 1700 gives 65.38 after rounding to two decimals.
                            moye = Math.Round(moye / 26.0, 2);
                        }
                        // Each row's inner reader is released here. The finally block disposes the
                        // last one again, which is harmless for a disposable.
                        dr2.Dispose();
                    }
                    // The number returned by calculs.NbEtoiles picks the icon file etoile<N>.bmp.
                    int nbetoiles = calculs.NbEtoiles(moye);
                    dataGridView1.Rows[i].Cells[4].Value = new Bitmap("images/decor/icones/etoile" + nbetoiles.ToString() + ".bmp");


                    // new DateTime throws ArgumentOutOfRangeException for an impossible date, such
                    // as month 0 or day 31 in a 30-day month, and that ends the fill. The "d"
                    // format follows the user's culture, so the order of day and month varies by
                    // locale.
                    DateTime datejoueur = new DateTime((int)dr["fin_annee"], (int)dr["fin_mois"], (int)dr["fin_jour"]);
                    dataGridView1.Rows[i].Cells[5].Value = datejoueur.ToString("d", CultureInfo.CurrentCulture);


                    // The id is stored as a boxed int. The click handlers unbox it with an (int)
                    // cast, so the Tag must stay an int.
                    dataGridView1.Rows[i].Tag = Convert.ToInt32(dr["joueur_id"]);
                    i++;
                }
                // Disposed here on the normal path; the finally block covers the paths where an
                // exception occurs.
                dr.Dispose();
            }
            catch (Exception e)
            {
                // The error is reported but not rethrown, so the constructor goes on to the next
                // fill.
                calculs.Erreur("remplir page transfert" + e.Message);
            }
            finally
            {
                // These disposals run on every path, including after an exception partway through
                // a row.
                if (dr2 != null)
                    dr2.Dispose();
                if (dr != null)
                    dr.Dispose();
            }

        }

        /// <summary>
        /// Fills dataGridView2 with accepte=1 contracts. A contract matches when it is with the
        /// current team, or when it is with another team and the player's team_id is the current
        /// team. Each row shows the name, positions, flag and contract start date. Height and
        /// moyenne are selected but not shown.
        /// </summary>
        private void Remplir_futurs_mvt(SqlCeConnection connev)
        {
            IDataReader dr = null;
            try
            {
                // The same team id is bound three times, because each named parameter appears once
                // in the condition.
                SqlCeCommand cmd = new SqlCeCommand("SELECT joueur_id,taille,aptitude_meneur, aptitude_arriere, aptitude_ailier, aptitude_interieur, aptitude_pivot, joueur_nom,debut_jour, debut_mois, debut_annee, DYN_pays.abreviation, joueur_prenom, moyenne FROM DYN_contrat, DYN_pays, DYN_joueur WHERE DYN_pays.id=DYN_joueur.nationalite AND DYN_joueur.joueur_id=DYN_contrat.id_joueur AND ((DYN_contrat.id_equipe=@equipe1) OR (DYN_contrat.id_equipe!=@equipe2 AND DYN_joueur.team_id=@equipe3)) AND DYN_contrat.accepte=1 ", connev);
                cmd.Parameters.AddWithValue("@equipe1", frmSaisiesBoutons.equipe_id);
                cmd.Parameters.AddWithValue("@equipe2", frmSaisiesBoutons.equipe_id);
                cmd.Parameters.AddWithValue("@equipe3", frmSaisiesBoutons.equipe_id);
                // Cleared before filling; i follows the index of each appended row, as in Remplir.
                dataGridView2.Rows.Clear();
                int i = 0;
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    dataGridView2.Rows.Add();
                    dataGridView2.Rows[i].Cells[0].Value = (string)dr["joueur_nom"] + " " + (string)dr["joueur_prenom"];
                    // The flag goes to column 2 here, because this grid has no height column.
                    dataGridView2.Rows[i].Cells[2].Value = new Bitmap("images/pays/" + dr["abreviation"] + ".png");
                    // Same rule as Remplir: each aptitude of 80 or more adds its abbreviation,
                    // joined by "/" in a fixed order.
                    string posName = "";
                    int virg = 0;
                    if ((int)dr["aptitude_meneur"] >= 80)
                    {
                        posName = frmSaisiesBoutons.RM.GetString("ABREV_MENEUR");
                        virg = 1;
                    }
                    if ((int)dr["aptitude_arriere"] >= 80)
                    {
                        if (virg == 1)
                        {
                            posName = posName + "/" + frmSaisiesBoutons.RM.GetString("ABREV_ARRIERE");
                        }
                        else
                        {
                            posName = posName + frmSaisiesBoutons.RM.GetString("ABREV_ARRIERE");
                        }
                        virg = 1;
                    }
                    if ((int)dr["aptitude_ailier"] >= 80)
                    {
                        if (virg == 1)
                        {
                            posName = posName + "/" + frmSaisiesBoutons.RM.GetString("ABREV_AILIER");
                        }
                        else
                        {
                            posName = posName + frmSaisiesBoutons.RM.GetString("ABREV_AILIER");
                        }
                        virg = 1;
                    }
                    if ((int)dr["aptitude_interieur"] >= 80)
                    {
                        if (virg == 1)
                        {
                            posName = posName + "/" + frmSaisiesBoutons.RM.GetString("ABREV_INTERIEUR");
                        }
                        else
                        {
                            posName = posName + frmSaisiesBoutons.RM.GetString("ABREV_INTERIEUR");
                        }
                        virg = 1;
                    }
                    if ((int)dr["aptitude_pivot"] >= 80)
                    {
                        if (virg == 1)
                        {
                            posName = posName + "/" + frmSaisiesBoutons.RM.GetString("ABREV_PIVOT");
                        }
                        else
                        {
                            posName = posName + frmSaisiesBoutons.RM.GetString("ABREV_PIVOT");
                        }
                        virg = 1;
                    }
                    dataGridView2.Rows[i].Cells[1].Value = posName;

                    // Uses the contract's debut fields. An impossible date throws and ends the
                    // fill at this player.
                    DateTime datejoueur = new DateTime((int)dr["debut_annee"], (int)dr["debut_mois"], (int)dr["debut_jour"]);
                    dataGridView2.Rows[i].Cells[3].Value = datejoueur.ToString("d", CultureInfo.CurrentCulture);


                    // Same int Tag contract as in Remplir; dataGridView2_CellContentClick reads it
                    // back.
                    dataGridView2.Rows[i].Tag = Convert.ToInt32(dr["joueur_id"]);
                    i++;
                }
                dr.Dispose();
            }
            catch (Exception e)
            {
                // Reported and swallowed; rows added before the failure stay in the grid.
                calculs.Erreur("page_transfert remplir futurs mvt" + e.Message);
            }
            finally
            {
                if (dr != null)
                    dr.Dispose();
            }

        }

        /// <summary>
        /// Fills dataGridView3 with contracts whose accepte is 2 or 3, using the same team
        /// condition as Remplir_futurs_mvt. Each row shows the name, positions, flag and star
        /// rating, and is coloured according to which side of the transfer the current team is on.
        /// </summary>
        private void Remplir_envoyes(SqlCeConnection connev)
        {
            IDataReader dr = null;
            IDataReader dr2 = null;
            try
            {
                // team_id is selected here so that each row can be coloured by the player's team.
                SqlCeCommand cmd = new SqlCeCommand("SELECT joueur_id,team_id,taille,aptitude_meneur, aptitude_arriere, aptitude_ailier, aptitude_interieur, aptitude_pivot, joueur_nom,debut_jour, debut_mois, debut_annee, DYN_pays.abreviation, joueur_prenom, moyenne FROM DYN_contrat, DYN_pays, DYN_joueur WHERE DYN_pays.id=DYN_joueur.nationalite AND DYN_joueur.joueur_id=DYN_contrat.id_joueur AND ((DYN_contrat.id_equipe=@equipe1) OR (DYN_contrat.id_equipe!=@equipe2 AND DYN_joueur.team_id=@equipe3)) AND (DYN_contrat.accepte=2 OR DYN_contrat.accepte=3) ", connev);
                cmd.Parameters.AddWithValue("@equipe1", frmSaisiesBoutons.equipe_id);
                cmd.Parameters.AddWithValue("@equipe2", frmSaisiesBoutons.equipe_id);
                cmd.Parameters.AddWithValue("@equipe3", frmSaisiesBoutons.equipe_id);
                dataGridView3.Rows.Clear();
                int i = 0;
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    dataGridView3.Rows.Add();
                    // The WHERE clause guarantees that a row whose team_id is not the current team
                    // has a contract with the current team. Salmon rows are players whose team_id
                    // is the current team, whatever team the contract is with. Green rows are
                    // players from another team whose contract is with the current team.
                    if (Convert.ToInt32(dr["team_id"]) == frmSaisiesBoutons.equipe_id)
                    {
                        // A row's DefaultCellStyle takes precedence over the grid's
                        // RowsDefaultCellStyle. Setting the selection colour to the same value
                        // keeps the row tinted when it is selected.
                        dataGridView3.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightSalmon;
                        dataGridView3.Rows[i].DefaultCellStyle.SelectionBackColor = System.Drawing.Color.LightSalmon;
                    }
                    else
                    {
                        dataGridView3.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightGreen;
                        dataGridView3.Rows[i].DefaultCellStyle.SelectionBackColor = System.Drawing.Color.LightGreen;
                    }
                    dataGridView3.Rows[i].Cells[0].Value = (string)dr["joueur_nom"] + " " + (string)dr["joueur_prenom"];
                    dataGridView3.Rows[i].Cells[2].Value = new Bitmap("images/pays/" + dr["abreviation"] + ".png");
                    string posName = "";
                    int virg = 0;
                    if ((int)dr["aptitude_meneur"] >= 80)
                    {
                        posName = frmSaisiesBoutons.RM.GetString("ABREV_MENEUR");
                        virg = 1;
                    }
                    if ((int)dr["aptitude_arriere"] >= 80)
                    {
                        if (virg == 1)
                        {
                            posName = posName + "/" + frmSaisiesBoutons.RM.GetString("ABREV_ARRIERE");
                        }
                        else
                        {
                            posName = posName + frmSaisiesBoutons.RM.GetString("ABREV_ARRIERE");
                        }
                        virg = 1;
                    }
                    if ((int)dr["aptitude_ailier"] >= 80)
                    {
                        if (virg == 1)
                        {
                            posName = posName + "/" + frmSaisiesBoutons.RM.GetString("ABREV_AILIER");
                        }
                        else
                        {
                            posName = posName + frmSaisiesBoutons.RM.GetString("ABREV_AILIER");
                        }
                        virg = 1;
                    }
                    if ((int)dr["aptitude_interieur"] >= 80)
                    {
                        if (virg == 1)
                        {
                            posName = posName + "/" + frmSaisiesBoutons.RM.GetString("ABREV_INTERIEUR");
                        }
                        else
                        {
                            posName = posName + frmSaisiesBoutons.RM.GetString("ABREV_INTERIEUR");
                        }
                        virg = 1;
                    }
                    if ((int)dr["aptitude_pivot"] >= 80)
                    {
                        if (virg == 1)
                        {
                            posName = posName + "/" + frmSaisiesBoutons.RM.GetString("ABREV_PIVOT");
                        }
                        else
                        {
                            posName = posName + frmSaisiesBoutons.RM.GetString("ABREV_PIVOT");
                        }
                        virg = 1;
                    }
                    dataGridView3.Rows[i].Cells[1].Value = posName;
                    // Same rating rule as Remplir: values of 1000 or more are scaled by 0.01, and
                    // anything else is recomputed from the attributes.
                    double moye = Convert.ToDouble(dr["moyenne"]);
                    int val = Convert.ToInt32(Math.Floor(moye));
                    if (val >= 1000)
                    {
                        moye = Convert.ToDouble(dr["moyenne"]) * 0.01;
                    }
                    else
                    {
                        // A per-player query run on the shared connection while dr is still open.
                        SqlCeCommand cmd2 = new SqlCeCommand("SELECT * FROM DYN_joueur WHERE joueur_id=@joueur", connev);
                        cmd2.Parameters.AddWithValue("@joueur", Convert.ToInt32(dr["joueur_id"]));
                        dr2 = cmd2.ExecuteReader();
                        // If no row matches, moye keeps the raw moyenne value.
                        while (dr2.Read())
                        {
                            moye = (int)dr2["attribut_experience"]
                                + Convert.ToInt32(dr2["attribut_cache_regularite"])
                                + Convert.ToInt32(dr2["attribut_influence"])
                                + Convert.ToInt32(dr2["attribut_placement"])
                                + Convert.ToInt32(dr2["attribut_sang_froid"])
                                + Convert.ToInt32(dr2["attribut_collectif"])
                                + Convert.ToInt32(dr2["attribut_explosivite"])
                                + Convert.ToInt32(dr2["attribut_acc"])
                                + Convert.ToInt32(dr2["attribut_puissance"])
                                + Convert.ToInt32(dr2["attribut_detente"])
                                + Convert.ToInt32(dr2["attribut_endurance"])
                                + Convert.ToInt32(dr2["attribut_vitesse"])
                                + Convert.ToInt32(dr2["attribut_contre"])
                                + Convert.ToInt32(dr2["attribut_rebond_def"])
                                + Convert.ToInt32(dr2["attribut_rebond_off"])
                                + Convert.ToInt32(dr2["attribut_interception"])
                                + Convert.ToInt32(dr2["attribut_defense_ext"])
                                + Convert.ToInt32(dr2["attribut_defense_int"])
                                + Convert.ToInt32(dr2["attribut_creation_shoot"])
                                + Convert.ToInt32(dr2["attribut_tir_interieur"])
                                + Convert.ToInt32(dr2["attribut_penetration"])
                                + Convert.ToInt32(dr2["attribut_passe"])
                                + Convert.ToInt32(dr2["attribut_dribble"])
                                + Convert.ToInt32(dr2["attribut_3_points"])
                                + Convert.ToInt32(dr2["attribut_2_ponts"])
                                + Convert.ToInt32(dr2["attribut_lancer_franc"]);
                            // Again 26 terms over 26.0, rounded to two decimals; the count and the
                            // divisor must match.
                            moye = Math.Round(moye / 26.0, 2);
                        }
                        dr2.Dispose();
                    }
                    // The star count chooses the icon file name, as in Remplir.
                    int nbetoiles = calculs.NbEtoiles(moye);
                    // The star image goes into column 3, which the constructor headed
                    // LISTE_NIVEAU.
                    dataGridView3.Rows[i].Cells[3].Value = new Bitmap("images/decor/icones/etoile" + nbetoiles.ToString() + ".bmp");
     
                    // The int id that dataGridView3_CellContentClick unboxes.
                    dataGridView3.Rows[i].Tag = Convert.ToInt32(dr["joueur_id"]);
                    i++;
                }
                dr.Dispose();
            }
            catch (Exception e)
            {
                // Reported and swallowed, like the other fills.
                calculs.Erreur("page_transfert remplir envoyes" + e.Message);
            }
            finally
            {
                if (dr2 != null)
                    dr2.Dispose();
                if (dr != null)
                    dr.Dispose();
            }
        }

        /// <summary>
        /// Draws the title band of the top panel. Three one-pixel lines at y=28, 29 and 30 span the
        /// width, and the middle line is slightly darker. Three shrinking lines at y=31 to 33 (x
        /// 5–10, 6–9, 7–8) form a small downward triangle near the left edge. The TRANSFERT_ENCOURS
        /// title is drawn at (3,10) in bold size 10, and every pen, the font and the brush are
        /// disposed at the end.
        /// </summary>
        private void panel_contrat_sent_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Pen pen1 = new Pen(System.Drawing.Color.FromArgb(161, 68, 65));
            Point point1_1 = new Point(0, 28);
            // Drawing is clipped to the panel being painted, so using this panel's width gives a
            // full-width line on any panel at least as narrow.
            Point point1_2 = new Point(panel_contrat_encours.Width, 28);
            g.DrawLine(pen1, point1_1, point1_2);
            Pen pen2 = new Pen(System.Drawing.Color.FromArgb(155, 56, 52));
            Point point2_1 = new Point(0, 29);
            Point point2_2 = new Point(panel_contrat_encours.Width, 29);
            g.DrawLine(pen2, point2_1, point2_2);
            Pen pen3 = new Pen(System.Drawing.Color.FromArgb(161, 68, 65));
            Point point3_1 = new Point(0, 30);
            Point point3_2 = new Point(panel_contrat_encours.Width, 30);
            g.DrawLine(pen3, point3_1, point3_2);
            Pen pen4 = new Pen(System.Drawing.Color.FromArgb(161, 68, 65));
            // The three short lines narrow by one pixel on each side per row: widths 6, 4 and 2.
            Point point4_1 = new Point(5, 31);
            Point point4_2 = new Point(10, 31);
            g.DrawLine(pen4, point4_1, point4_2);
            Pen pen5 = new Pen(System.Drawing.Color.FromArgb(161, 68, 65));
            Point point5_1 = new Point(6, 32);
            Point point5_2 = new Point(9, 32);
            g.DrawLine(pen5, point5_1, point5_2);
            Pen pen6 = new Pen(System.Drawing.Color.FromArgb(161, 68, 65));
            Point point6_1 = new Point(7, 33);
            Point point6_2 = new Point(8, 33);
            g.DrawLine(pen6, point6_1, point6_2);
            string drawString = "";
            drawString = frmSaisiesBoutons.RM.GetString("TRANSFERT_ENCOURS");
            // The font, brush and text position here are repeated in each panel handler; they must
            // change together for the titles to stay aligned.
            System.Drawing.Font drawFont = new System.Drawing.Font("MICROSOFT SANS SHERIF", 10, FontStyle.Bold);
            System.Drawing.SolidBrush drawBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(155, 56, 52));
            System.Drawing.Point drawPoint = new System.Drawing.Point(3, 10);
            g.DrawString(drawString, drawFont, drawBrush, drawPoint);
            pen1.Dispose(); pen2.Dispose(); pen3.Dispose(); pen4.Dispose(); pen5.Dispose(); pen6.Dispose();
            drawFont.Dispose(); drawBrush.Dispose();
        }

        /// <summary>
        /// Same band and triangle as the top panel, drawn on panel_offre_transfert with the
        /// TRANSFERT_MVT title above dataGridView2.
        /// </summary>
        private void panel_offre_transfert_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Pen pen1 = new Pen(System.Drawing.Color.FromArgb(161, 68, 65));
            Point point1_1 = new Point(0, 28);
            Point point1_2 = new Point(panel_contrat_encours.Width, 28);
            g.DrawLine(pen1, point1_1, point1_2);
            Pen pen2 = new Pen(System.Drawing.Color.FromArgb(155, 56, 52));
            Point point2_1 = new Point(0, 29);
            Point point2_2 = new Point(panel_contrat_encours.Width, 29);
            g.DrawLine(pen2, point2_1, point2_2);
            Pen pen3 = new Pen(System.Drawing.Color.FromArgb(161, 68, 65));
            Point point3_1 = new Point(0, 30);
            Point point3_2 = new Point(panel_contrat_encours.Width, 30);
            g.DrawLine(pen3, point3_1, point3_2);
            Pen pen4 = new Pen(System.Drawing.Color.FromArgb(161, 68, 65));
            Point point4_1 = new Point(5, 31);
            Point point4_2 = new Point(10, 31);
            g.DrawLine(pen4, point4_1, point4_2);
            Pen pen5 = new Pen(System.Drawing.Color.FromArgb(161, 68, 65));
            Point point5_1 = new Point(6, 32);
            Point point5_2 = new Point(9, 32);
            g.DrawLine(pen5, point5_1, point5_2);
            Pen pen6 = new Pen(System.Drawing.Color.FromArgb(161, 68, 65));
            Point point6_1 = new Point(7, 33);
            Point point6_2 = new Point(8, 33);
            g.DrawLine(pen6, point6_1, point6_2);
            string drawString = "";
            drawString = frmSaisiesBoutons.RM.GetString("TRANSFERT_MVT");
            System.Drawing.Font drawFont = new System.Drawing.Font("MICROSOFT SANS SHERIF", 10, FontStyle.Bold);
            System.Drawing.SolidBrush drawBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(155, 56, 52));
            System.Drawing.Point drawPoint = new System.Drawing.Point(3, 10);
            g.DrawString(drawString, drawFont, drawBrush, drawPoint);
            pen1.Dispose(); pen2.Dispose(); pen3.Dispose(); pen4.Dispose(); pen5.Dispose(); pen6.Dispose();
            drawFont.Dispose(); drawBrush.Dispose();
        }

        /// <summary>
        /// Same band and triangle, drawn on panel_arrive with the TRANSFERT_ENVOYE title above
        /// dataGridView3.
        /// </summary>
        private void panel_arrive_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Pen pen1 = new Pen(System.Drawing.Color.FromArgb(161, 68, 65));
            Point point1_1 = new Point(0, 28);
            Point point1_2 = new Point(panel_contrat_encours.Width, 28);
            g.DrawLine(pen1, point1_1, point1_2);
            Pen pen2 = new Pen(System.Drawing.Color.FromArgb(155, 56, 52));
            Point point2_1 = new Point(0, 29);
            Point point2_2 = new Point(panel_contrat_encours.Width, 29);
            g.DrawLine(pen2, point2_1, point2_2);
            Pen pen3 = new Pen(System.Drawing.Color.FromArgb(161, 68, 65));
            Point point3_1 = new Point(0, 30);
            Point point3_2 = new Point(panel_contrat_encours.Width, 30);
            g.DrawLine(pen3, point3_1, point3_2);
            Pen pen4 = new Pen(System.Drawing.Color.FromArgb(161, 68, 65));
            Point point4_1 = new Point(5, 31);
            Point point4_2 = new Point(10, 31);
            g.DrawLine(pen4, point4_1, point4_2);
            Pen pen5 = new Pen(System.Drawing.Color.FromArgb(161, 68, 65));
            Point point5_1 = new Point(6, 32);
            Point point5_2 = new Point(9, 32);
            g.DrawLine(pen5, point5_1, point5_2);
            Pen pen6 = new Pen(System.Drawing.Color.FromArgb(161, 68, 65));
            Point point6_1 = new Point(7, 33);
            Point point6_2 = new Point(8, 33);
            g.DrawLine(pen6, point6_1, point6_2);
            string drawString = "";
            drawString = frmSaisiesBoutons.RM.GetString("TRANSFERT_ENVOYE");
            System.Drawing.Font drawFont = new System.Drawing.Font("MICROSOFT SANS SHERIF", 10, FontStyle.Bold);
            System.Drawing.SolidBrush drawBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(155, 56, 52));
            System.Drawing.Point drawPoint = new System.Drawing.Point(3, 10);
            g.DrawString(drawString, drawFont, drawBrush, drawPoint);
            pen1.Dispose(); pen2.Dispose(); pen3.Dispose(); pen4.Dispose(); pen5.Dispose(); pen6.Dispose();
            drawFont.Dispose(); drawBrush.Dispose();
        }

        /// <summary>
        /// Same band, triangle and text placement as the other panel handlers, titled with
        /// PAGE_TRANSFERT_DEPART.
        /// </summary>
        private void panel_depart_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Pen pen1 = new Pen(System.Drawing.Color.FromArgb(161, 68, 65));
            Point point1_1 = new Point(0, 28);
            Point point1_2 = new Point(panel_contrat_encours.Width, 28);
            g.DrawLine(pen1, point1_1, point1_2);
            Pen pen2 = new Pen(System.Drawing.Color.FromArgb(155, 56, 52));
            Point point2_1 = new Point(0, 29);
            Point point2_2 = new Point(panel_contrat_encours.Width, 29);
            g.DrawLine(pen2, point2_1, point2_2);
            Pen pen3 = new Pen(System.Drawing.Color.FromArgb(161, 68, 65));
            Point point3_1 = new Point(0, 30);
            Point point3_2 = new Point(panel_contrat_encours.Width, 30);
            g.DrawLine(pen3, point3_1, point3_2);
            Pen pen4 = new Pen(System.Drawing.Color.FromArgb(161, 68, 65));
            Point point4_1 = new Point(5, 31);
            Point point4_2 = new Point(10, 31);
            g.DrawLine(pen4, point4_1, point4_2);
            Pen pen5 = new Pen(System.Drawing.Color.FromArgb(161, 68, 65));
            Point point5_1 = new Point(6, 32);
            Point point5_2 = new Point(9, 32);
            g.DrawLine(pen5, point5_1, point5_2);
            Pen pen6 = new Pen(System.Drawing.Color.FromArgb(161, 68, 65));
            Point point6_1 = new Point(7, 33);
            Point point6_2 = new Point(8, 33);
            g.DrawLine(pen6, point6_1, point6_2);
            string drawString = "";
            drawString = frmSaisiesBoutons.RM.GetString("PAGE_TRANSFERT_DEPART");
            System.Drawing.Font drawFont = new System.Drawing.Font("MICROSOFT SANS SHERIF", 10, FontStyle.Bold);
            System.Drawing.SolidBrush drawBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(155, 56, 52));
            System.Drawing.Point drawPoint = new System.Drawing.Point(3, 10);
            g.DrawString(drawString, drawFont, drawBrush, drawPoint);
        }

        /// <summary>
        /// RowIndex is -1 for the header row, which has no Tag, so header clicks are ignored. The
        /// player id is stored in the static Joueuri before the menu opens at the cursor's screen
        /// position, so Joueuri holds that player's id while the menu is shown.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                // The unbox requires the Tag to be an int, as set by Remplir.
                frmSaisiesBoutons.Joueuri = (int)dataGridView1.Rows[e.RowIndex].Tag;
                contextMenuStrip1.Show(Control.MousePosition.X, Control.MousePosition.Y);
            }
        }

        /// <summary>
        /// Same behaviour as the dataGridView1 handler, for the dataGridView2 rows filled by
        /// Remplir_futurs_mvt.
        /// </summary>
        private void dataGridView2_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                frmSaisiesBoutons.Joueuri = (int)dataGridView2.Rows[e.RowIndex].Tag;
                contextMenuStrip1.Show(Control.MousePosition.X, Control.MousePosition.Y);
            }
        }

        /// <summary>
        /// Same behaviour for the dataGridView3 rows filled by Remplir_envoyes.
        /// </summary>
        private void dataGridView3_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                frmSaisiesBoutons.Joueuri = (int)dataGridView3.Rows[e.RowIndex].Tag;
                contextMenuStrip1.Show(Control.MousePosition.X, Control.MousePosition.Y);
            }
        }

                /// <summary>
                /// Shared by all three grids through sender. Only header cells (RowIndex &lt; 0)
                /// are custom-painted: colonne.bmp is stretched over the cell, and the header text
                /// is drawn in white with the font settings held in frmSaisiesBoutons. Data cells
                /// keep the default painting because Handled stays false for them.
                /// </summary>
                private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            if (e.RowIndex < 0)
            {
                // A white brush for the header text, disposed once the text is drawn.
                System.Drawing.SolidBrush drawBrush = new SolidBrush(Color.White);
                // The bitmap is read from disk on every header cell paint and released right after
                // drawing.
                Bitmap b = new Bitmap("images/design/in game/colonne.bmp");
                e.Graphics.DrawImage(b, e.CellBounds);
                b.Dispose();
                // The text X is an offset from the cell's left edge, but the Y value is used as
                // given rather than added to CellBounds.Y. If building the font or drawing throws,
                // the empty catch hides it and the header shows only the bitmap.
                try
                {
                    using (Font police = new Font(frmSaisiesBoutons.DatagridColumnPolice, frmSaisiesBoutons.DatagridColumnTaille, frmSaisiesBoutons.DatagridColumnFontStyle))
                        e.Graphics.DrawString(grid.Columns[e.ColumnIndex].HeaderText, police, drawBrush, new Point(e.CellBounds.X + frmSaisiesBoutons.DatagridColumnTextePositionX, frmSaisiesBoutons.DatagridColumnTextePositionY));
                }
                catch { }
                drawBrush.Dispose();
                // Marking the paint as handled stops the grid from drawing its own header over the
                // bitmap and text, which also removes the default sort glyph.
                e.Handled = true;
            }
        }
    }
}
