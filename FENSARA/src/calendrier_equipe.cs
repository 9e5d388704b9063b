/*
 * Shows one team's fixtures in three views. A month calendar marks home and away match days with
 * the opponent's abbreviation. A grid lists every non-archived match in date order, with scores
 * for past games. A panel names both sides of the match on the day picked in the calendar. The
 * constructor builds all of this from the database over one connection; afterwards, picking a
 * calendar day fills the panel and selects the matching grid row, while selecting a grid row moves
 * the calendar to that match's date. The doublerefresh and encours flags keep these two handlers
 * from feeding back into each other.
 */
namespace FENSARA
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlServerCe;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;
    using System.Text;
    using System.Windows.Forms;
    using Pabo.Calendar;
    using System.Drawing.Printing;

    public class calendrier_equipe : UserControl
    {
        /// <summary>
        /// Public and hidden; checking them is how the control passes a clicked team (checkBox1) or
        /// match (checkBox2) outward, with the id left in a static field of frmSaisiesBoutons.
        /// </summary>
        public CheckBox checkBox1;
        public CheckBox checkBox2;
        public Pabo.Calendar.MonthCalendar calendrier_eq;
        /// <summary>
        /// Receives the message of any exception raised while the constructor loads data; such a
        /// failure also keeps the calendar off the control, since it is added only at the end of
        /// the try block.
        /// </summary>
        private Label catch_error;
        private IContainer components = null;
        private DataGridView dataGridView1;
        private int doublerefresh;//gère le double refresh de selection apres sélection calendrier
        /// <summary>
        /// Stays 0 while the constructor runs and becomes 1 at its end, even after a load failure;
        /// only at 1 does calendrier_eq_DaySelected sync the grid selection.
        /// </summary>
        private int encours;
        /// <summary>
        /// Team id bound into every query here, as the home or the away side.
        /// </summary>
        private int IDT;
        private Label label1;
        private Label label2;
        private DataGridViewTextBoxColumn Home;
        private DataGridViewTextBoxColumn Score;
        private DataGridViewTextBoxColumn Away;
        private Panel panel1;
        private Panel panel_aw;
        private Panel panel_dom;
        private TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// July 1 of the year the current season began, derived from frmSaisiesBoutons.aujourdhui
        /// in the constructor.
        /// </summary>
        DateTime ComparaisonSaison;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// tableLayoutPanel1 is a 3x3 grid, two 50% columns around a 30-pixel middle one with rows
        /// of 20/60/20%, which calendrier_eq_DaySelected fills: home side in column 0, the versus
        /// text in the centre cell, away side in column 2, names in row 0 and logos in row 1. The
        /// grid's column order Home, Score, Away fixes the indexes 0, 1 and 2 used by the
        /// constructor and by dataGridView1_CellContentClick.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this.catch_error = new Label();
            this.panel1 = new Panel();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.panel_dom = new Panel();
            this.panel_aw = new Panel();
            this.label1 = new Label();
            this.label2 = new Label();
            this.checkBox1 = new CheckBox();
            this.dataGridView1 = new DataGridView();
            this.Home = new DataGridViewTextBoxColumn();
            this.Score = new DataGridViewTextBoxColumn();
            this.Away = new DataGridViewTextBoxColumn();
            this.checkBox2 = new CheckBox();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)this.dataGridView1).BeginInit();
            base.SuspendLayout();
            this.catch_error.AutoSize = true;
            this.catch_error.Location = new Point(0x12, 0x40);
            this.catch_error.Name = "catch_error";
            this.catch_error.Size = new Size(0, 13);
            this.catch_error.TabIndex = 1;
            this.panel1.BackColor = Color.SeaShell;
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.tableLayoutPanel1);
            this.panel1.Location = new Point(0, 0x196);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(0x114, 0x83);
            this.panel1.TabIndex = 2;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30f));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 20f));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 60f));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 20f));
            this.tableLayoutPanel1.Size = new Size(0x111, 0x85);
            this.tableLayoutPanel1.TabIndex = 0;
            this.panel_dom.BackColor = Color.Green;
            this.panel_dom.BorderStyle = BorderStyle.FixedSingle;
            this.panel_dom.Location = new Point(0x11d, 6);
            this.panel_dom.Name = "panel_dom";
            this.panel_dom.Size = new Size(0x17, 0x18);
            this.panel_dom.TabIndex = 4;
            this.panel_aw.BackColor = Color.Red;
            this.panel_aw.BorderStyle = BorderStyle.FixedSingle;
            this.panel_aw.Location = new Point(0x11d, 0x2c);
            this.panel_aw.Name = "panel_aw";
            this.panel_aw.Size = new Size(0x17, 0x18);
            this.panel_aw.TabIndex = 5;
            this.label1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label1.Location = new Point(0x13d, 6);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x7b, 0x18);
            this.label1.TabIndex = 6;
            this.label1.Text = "label1";
            this.label1.TextAlign = ContentAlignment.MiddleLeft;
            this.label2.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label2.Location = new Point(0x13d, 0x2c);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x7b, 0x18);
            this.label2.TabIndex = 7;
            this.label2.Text = "label2";
            this.label2.TextAlign = ContentAlignment.MiddleLeft;
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new Point(0x1e1, 0x1d);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new Size(80, 0x11);
            this.checkBox1.TabIndex = 8;
            this.checkBox1.Text = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.Visible = false;
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.BackgroundColor = Color.White;
            this.dataGridView1.BorderStyle = BorderStyle.None;
            this.dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle.BackColor = SystemColors.Control;
            dataGridViewCellStyle.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle.SelectionBackColor = Color.White;
            dataGridViewCellStyle.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.ColumnHeadersVisible = false;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] { this.Home, this.Score, this.Away });
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(0xff, 0xc0, 0x80);
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.Location = new Point(0x117, 0x4a);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new Size(0x102, 0x1cf);
            this.dataGridView1.TabIndex = 9;
            this.dataGridView1.CellContentClick += new DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.SelectionChanged += new EventHandler(this.dataGridView1_SelectionChanged);
            this.Home.HeaderText = "Column1";
            this.Home.Name = "Home";
            this.Home.ReadOnly = true;
            this.Home.Width = 0x55;
            this.Score.HeaderText = "Column1";
            this.Score.Name = "Score";
            this.Score.ReadOnly = true;
            this.Score.Width = 60;
            this.Away.HeaderText = "Column1";
            this.Away.Name = "Away";
            this.Away.ReadOnly = true;
            this.Away.Width = 0x55;
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new Point(0x1e1, 0x33);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new Size(80, 0x11);
            this.checkBox2.TabIndex = 10;
            this.checkBox2.Text = "checkBox2";
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.Visible = false;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            base.Controls.Add(this.checkBox2);
            base.Controls.Add(this.dataGridView1);
            base.Controls.Add(this.checkBox1);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.panel_aw);
            base.Controls.Add(this.panel_dom);
            base.Controls.Add(this.panel1);
            base.Controls.Add(this.catch_error);
            base.Name = "calendrier_equipe";
            base.Size = new Size(0x219, 0x219);
            this.panel1.ResumeLayout(false);
            ((ISupportInitialize)this.dataGridView1).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Loads everything for team idt over one connection: the reference date for the opening
        /// month, the home and away calendar marks, then the grid rows. Any exception stops the
        /// remaining steps and puts its message in catch_error; the connection is disposed either
        /// way.
        /// </summary>
        public calendrier_equipe(int idt)
        {
            this.InitializeComponent();

            this.IDT = idt;

            int jour = 0;
            int mois = 0;
            int yr = 0;

            //Calcul du mois au sens cacahtubien du terme// = mois de la saison séléctionnée

            int Sce = frmSaisiesBoutons.aujourdhui.Year;
            // January to June belong to a season that began the previous July: for month 3 of year
            // Y, Sce becomes Y-1 and ComparaisonSaison is July 1 of Y-1; for month 9 it stays Y.
            if (frmSaisiesBoutons.aujourdhui.Month >= 1 && frmSaisiesBoutons.aujourdhui.Month < 7)
            {
                Sce = Sce - 1;
            }
            ComparaisonSaison = new DateTime(Sce, 7, 1);

            this.panel_dom.BackgroundImage = new Bitmap(@"images/decor/calendrier/domicile.bmp");
            this.panel_dom.BackgroundImageLayout = ImageLayout.Zoom;
            this.panel_aw.BackgroundImageLayout = ImageLayout.Zoom;
            this.panel_aw.BackgroundImage = new Bitmap(@"images/decor/calendrier/exterieur.bmp");
            this.panel_aw.BackColor = Color.Transparent;
            this.panel_dom.BackColor = Color.Transparent;
            this.panel_dom.BorderStyle = BorderStyle.None;
            this.panel_aw.BorderStyle = BorderStyle.None;

            // This one connection serves every query in the constructor, including the result
            // lookups made while reader10 is open.
            SqlCeConnection connection3 = new SqlCeConnection(connexion_bdd.ConnexionString);
            try
            {
                connection3.Open();

                //Appel du calendrier réel poour connaitre le mois affiché par défaut

                IDbCommand dbcmd6 = new SqlCeCommand("SELECT * FROM DYN_date", connection3);
                IDataReader reader6 = dbcmd6.ExecuteReader();
                // If DYN_date has several rows, the last one read wins; if it has none, the three
                // parts stay 0 and the DateTime built from them throws, landing in the catch
                // before the calendar exists.
                while (reader6.Read())
                {
                    jour = reader6.GetInt32(0);
                    mois = reader6.GetInt32(1);
                    yr = reader6.GetInt32(2);
                }

                reader6.Dispose();

                DateTime dtcalendrier = new DateTime(yr, mois, jour);

                // Created here rather than in InitializeComponent because its opening month and
                // year come from the DYN_date value just read.
                this.calendrier_eq = new Pabo.Calendar.MonthCalendar();
                base.SuspendLayout();
                this.calendrier_eq.Location = new Point(0, 0);
                this.calendrier_eq.MinDate = new DateTime(0x7d9, 7, 1, 0, 0, 0, 0);
                this.calendrier_eq.Name = "calendrier_eq";
                this.calendrier_eq.ActiveMonth.Month = dtcalendrier.Month;
                this.calendrier_eq.ActiveMonth.Year = dtcalendrier.Year;
                this.calendrier_eq.MinDate = new DateTime(0x7d9, 1, 1);

                this.calendrier_eq.MaxDate = new System.DateTime(2050, 7, 1);

                this.calendrier_eq.Size = new Size(0x114, 0x190);

                this.calendrier_eq.Header.BackColor1 = Color.FromArgb(0xc5, 0xc6, 0xd6);
                this.calendrier_eq.ShowToday = false;
                this.calendrier_eq.Footer.TextColor = Color.White;
                this.calendrier_eq.DaySelected += new DaySelectedEventHandler(this.calendrier_eq_DaySelected);

                //début de chargement calendrier

                SqlCeCommand dbcmd2 = new SqlCeCommand("SELECT DYN_calendrier.date,abrev_nom FROM DYN_calendrier,DYN_equipe WHERE DYN_equipe.id_equipe=DYN_calendrier.equipe_away AND equipe_home=@idt AND DYN_calendrier.archives=0", connection3);
                dbcmd2.Parameters.AddWithValue("@idt", IDT);
                IDataReader reader2 = dbcmd2.ExecuteReader();
                // The array is sized by a separate COUNT of the team's non-archived home matches,
                // and x advances for every row read, so row n fills slot n; a row with a null date
                // leaves its slot null.
                SqlCeCommand dbcmd4 = new SqlCeCommand("SELECT COUNT(*) FROM DYN_calendrier WHERE equipe_home=@idt AND DYN_calendrier.archives=0", connection3);
                dbcmd4.Parameters.AddWithValue("@idt", IDT);
                int TailleTableau = Convert.ToInt32(dbcmd4.ExecuteScalar());
                DateItem[] dates = new DateItem[TailleTableau];
                dates.Initialize();
                int x = 0;
                while (reader2.Read())
                {
                    if (!reader2.IsDBNull(0))
                    {
                        dates[x] = new DateItem();

                        // On affecte la valeur lue dans la BDD  a une variable DateTime pour la
                        // manipuler dans les proprietes du control calendrier
                        DateTime dt = reader2.GetDateTime(0);

                        // On affecte la date à la cellule du calendrier


                        dates[x].Date = dt;


                        // A missing or unreadable image only loses the picture; the date keeps its
                        // text, the away team's abbreviation from the join.
                        try
                        {
                            dates[x].BackgroundImage = new Bitmap(@"images/decor/calendrier/domicile.bmp");
                        }
                        catch
                        {
                        }

                        dates[x].Text = reader2.GetString(1);
                    }
                    x++;

                }

                reader2.Dispose();
                this.calendrier_eq.AddDateInfo(dates);


                // Away matches, built the same way as the home ones but with the away image and
                // the home team's abbreviation as text.
                SqlCeCommand dbcmd3 = new SqlCeCommand("SELECT DYN_calendrier.date,abrev_nom FROM DYN_calendrier,DYN_equipe WHERE DYN_equipe.id_equipe=DYN_calendrier.equipe_home AND equipe_away=@idt AND DYN_calendrier.archives=0", connection3);
                dbcmd3.Parameters.AddWithValue("@idt", IDT);
                IDataReader reader3 = dbcmd3.ExecuteReader();
                SqlCeCommand dbcmd5 = new SqlCeCommand("SELECT COUNT(*) FROM DYN_calendrier WHERE equipe_away=@idt AND DYN_calendrier.archives=0", connection3);
                dbcmd5.Parameters.AddWithValue("@idt", IDT);
                int TailleTableau2 = Convert.ToInt32(dbcmd5.ExecuteScalar());
                DateItem[] dates2 = new DateItem[TailleTableau2];
                dates2.Initialize();
                int x2 = 0;
                while (reader3.Read())
                {
                    if (!reader3.IsDBNull(0))
                    {
                        dates2[x2] = new DateItem();
                        
                        // On affecte la valeur lue dans la BDD  a une variable DateTime pour la
                        // manipuler dans les proprietes du control calendrier
                        DateTime dt2 = reader3.GetDateTime(0);

                        // On affecte la date à la cellule du calendrier
                        
                        dates2[x2].Date = dt2;
                        
                        try
                        {
                            dates2[x2].BackgroundImage = new Bitmap(@"images/decor/calendrier/exterieur.bmp");
                        }
                        catch
                        {
                        }

                        dates2[x2].Text = reader3.GetString(1);
                    }
                    x2++;
                    
                }

                reader3.Dispose();
                this.calendrier_eq.AddDateInfo(dates2);

                // Rows start from zero here, which keeps the counter i equal to the index of each
                // row added below.
                this.dataGridView1.Rows.Clear();

                int i = 0;

                this.label1.Text = frmSaisiesBoutons.RM.GetString("CALENDRIER_DOMICILE");
                this.label2.Text = frmSaisiesBoutons.RM.GetString("CALENDRIER_EXTERIEUR");


                // The grid is filled only when the team has at least one non-archived match, home
                // or away; the team id is bound twice because each placeholder is its own
                // parameter.
                SqlCeCommand dbcmd10 = new SqlCeCommand("SELECT COUNT(*) FROM DYN_calendrier WHERE (DYN_calendrier.equipe_home=@idt1 OR DYN_calendrier.equipe_away=@idt2) AND DYN_calendrier.archives=0", connection3);
                dbcmd10.Parameters.AddWithValue("@idt1", IDT);
                dbcmd10.Parameters.AddWithValue("@idt2", IDT);
                if (Convert.ToInt32(dbcmd10.ExecuteScalar()) > 0)
                {
                    // Sorting by date ascending is what lets calendrier_eq_DaySelected turn a
                    // count of earlier matches into a row index; the two aliases of DYN_equipe
                    // supply the home and away short names.
                    SqlCeCommand dbcmd11 = new SqlCeCommand("SELECT DYN_calendrier.date,DYN_calendrier.match_id,equipe_home, equipe_away,t1.nom_court_equipe AS n1, t2.nom_court_equipe AS n2 FROM DYN_calendrier ,DYN_equipe AS t1, DYN_equipe AS t2 WHERE (DYN_calendrier.equipe_home=@idt1 OR DYN_calendrier.equipe_away=@idt2) AND t1.id_equipe=equipe_home AND t2.id_equipe=equipe_away AND DYN_calendrier.archives=0 ORDER BY date ASC", connection3);
                    dbcmd11.Parameters.AddWithValue("@idt1", IDT);
                    dbcmd11.Parameters.AddWithValue("@idt2", IDT);
                    IDataReader reader10 = dbcmd11.ExecuteReader();

                    while (reader10.Read())
                    {
                        this.dataGridView1.Rows.Add();

                        // Home matches get a green tint and away matches a pink one; a past match
                        // overrides either with light gray below.
                        if (Convert.ToInt32(reader10["equipe_home"]) == this.IDT)
                        {

                            this.dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(221, 255, 225);

                        }
                        else
                        {
                            this.dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(255, 232, 232);
                        }

                        DateTime test = reader10.GetDateTime(0);

                        // Default score text, kept for future matches and for past ones with no
                        // DYN_resultat row.
                        this.dataGridView1.Rows[i].Cells[1].Value = "00 - 00";

                        // Only matches dated before frmSaisiesBoutons.aujourdhui look up a result;
                        // if several result rows exist, the last one read sets the score.
                        if (test < frmSaisiesBoutons.aujourdhui)
                        {
                            this.dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGray;
                            SqlCeCommand dbcmd12 = new SqlCeCommand("SELECT COUNT(*) FROM DYN_resultat WHERE id_match=@match", connection3);
                            dbcmd12.Parameters.AddWithValue("@match", Convert.ToInt32(reader10["match_id"]));
                            if (Convert.ToInt32(dbcmd12.ExecuteScalar()) > 0)
                            {
                                SqlCeCommand dbcmd13 = new SqlCeCommand("SELECT * FROM DYN_resultat WHERE id_match=@match", connection3);
                                dbcmd13.Parameters.AddWithValue("@match", Convert.ToInt32(reader10["match_id"]));
                                IDataReader reader11 = dbcmd13.ExecuteReader();
                                while (reader11.Read())
                                {
                                    

                                    // With home_score 2 and away_score 1 the cell reads "2 - 1".
                                    this.dataGridView1.Rows[i].Cells[1].Value = Convert.ToInt32(reader11["home_score"]) + " - " + Convert.ToInt32(reader11["away_score"]);
                                }

                                reader11.Dispose();
                                dbcmd13.Dispose();
                            }


                        }
                        // Team ids go in the name cells' tags and the match id in the row tag,
                        // which dataGridView1_CellContentClick and dataGridView1_SelectionChanged
                        // read back.
                        this.dataGridView1.Rows[i].Cells[0].Value = Convert.ToString(reader10["n1"]);
                        this.dataGridView1.Rows[i].Cells[0].Tag = Convert.ToInt32(reader10["equipe_home"]);
                        this.dataGridView1.Rows[i].Cells[2].Value = Convert.ToString(reader10["n2"]);
                        this.dataGridView1.Rows[i].Cells[2].Tag = Convert.ToInt32(reader10["equipe_away"]);
                        this.dataGridView1.Rows[i].Tag = Convert.ToInt32(reader10["match_id"]);

                        
                        i++;
                    }

                    reader10.Dispose();
                }





                // Reached only when every query above succeeded; an earlier exception leaves the
                // calendar out of the control's children.
                base.Controls.Add(this.calendrier_eq);
                base.ResumeLayout(false);
                base.PerformLayout();
            }
            catch (Exception ex)
            {
                this.catch_error.Text = ex.Message;
            }
            finally
            {
                connection3.Dispose();
            }
            // Outside the try, so grid syncing from calendar clicks is enabled whether or not
            // loading succeeded.
            encours = 1;
        }

        
        /// <summary>
        /// Rebuilds the match panel for the picked day and, once construction is over, selects that
        /// match's grid row.
        /// </summary>
        private void calendrier_eq_DaySelected(object sender, DaySelectedEventArgs e)
        {
            // The first selected day arrives as a day/month/year string; splitting on '/' gives
            // the midnight starting it (first) and the following midnight (second).
            string selection = e.Days[0];
            string[] cutSelection = selection.Split(new char[] { '/' });

            int d = Convert.ToInt32(cutSelection[0]);
            int m = Convert.ToInt32(cutSelection[1]);
            int y = Convert.ToInt32(cutSelection[2]);

            DateTime first = new DateTime(y, m, d, 0, 0, 0);
            DateTime second = first.AddDays(1.0);

            // Cleared before the query, so a day without a match leaves the panel empty. The previous day's
            // labels and logos are released first, with their fonts and images (the logo files stay locked otherwise).
            foreach (Control ancien in this.tableLayoutPanel1.Controls)
            {
                // Each PictureBox in the panel was added only after its Image loaded, so Image is
                // set when it is disposed here.
                if (ancien is PictureBox) ((PictureBox)ancien).Image.Dispose();
            }
            calculs.ViderConteneur(this.tableLayoutPanel1);
            this.tableLayoutPanel1.Controls.Clear();

            SqlCeConnection connection3 = new SqlCeConnection(connexion_bdd.ConnexionString);
            try
            {
                connection3.Open();

                // The window runs from the day before first up to second, two whole days: picking
                // the 10th reads matches on the 9th and the 10th. num3 counts both days, so a
                // match only on the 9th passes this test while the loop below matches nothing,
                // leaving home and away at 0.
                SqlCeCommand dbcmd6 = new SqlCeCommand("SELECT COUNT(*) FROM DYN_calendrier WHERE (equipe_home=@idt1 OR equipe_away=@idt2) AND date>=@debut AND date<@fin AND archives=0", connection3);
                dbcmd6.Parameters.AddWithValue("@idt1", this.IDT);
                dbcmd6.Parameters.AddWithValue("@idt2", this.IDT);
                dbcmd6.Parameters.AddWithValue("@debut", first.AddDays(-1));
                dbcmd6.Parameters.AddWithValue("@fin", second);

                int num3 = Convert.ToInt32(dbcmd6.ExecuteScalar());


                if (num3 > 0)
                {
                    SqlCeCommand dbcmd7 = new SqlCeCommand("SELECT DYN_calendrier.date,equipe_home, equipe_away FROM DYN_calendrier WHERE (equipe_home=@idt1 OR equipe_away=@idt2) AND date>=@debut AND date<@fin AND archives=0", connection3);
                    dbcmd7.Parameters.AddWithValue("@idt1", this.IDT);
                    dbcmd7.Parameters.AddWithValue("@idt2", this.IDT);
                    dbcmd7.Parameters.AddWithValue("@debut", first.AddDays(-1));
                    dbcmd7.Parameters.AddWithValue("@fin", second);
                    IDataReader reader4 = dbcmd7.ExecuteReader();

                    int home = 0;
                    int away = 0;
                    while (reader4.Read())
                    {
                        DateTime test = Convert.ToDateTime(reader4["date"]);
                        // Inside the two-day window the day number alone tells the picked day from
                        // the one before: picking the 1st also reads the previous month's last
                        // day, whose Day is 28 to 31. When the team has two matches that day, the
                        // last row read is the one shown.
                        if (test.Day == first.Day && test.Month == test.Month && test.Year == first.Year)
                        {
                            home = Convert.ToInt32(reader4["equipe_home"]);
                            away = Convert.ToInt32(reader4["equipe_away"]);
                        }
                    }

                    reader4.Dispose();

                    // Both ids stay 0 when no row matched the picked day, and the panel then stays
                    // empty.
                    if (away > 0 && home > 0)
                    {
                        Label label3 = new Label();
                        label3.Text = frmSaisiesBoutons.RM.GetString("CALENDRIER_VERSUS");
                        label3.AutoSize = false;
                        label3.Dock = DockStyle.Fill;
                        label3.TextAlign = ContentAlignment.MiddleCenter;
                        this.tableLayoutPanel1.Controls.Add(label3, 1, 1);


                        // The row index is the number of the team's non-archived matches before
                        // midnight of the picked day; with the grid sorted by date this is the
                        // index of that day's first match, so three earlier matches select row 3,
                        // the fourth row.
                        if (encours == 1)
                        {
                            // doublerefresh makes dataGridView1_SelectionChanged ignore the
                            // selection changes below, so it does not query the date and move the
                            // calendar again; it is reset after the catch, so an out-of-range
                            // index still clears it.
                            doublerefresh = 1;
                            try
                            {
                                SqlCeCommand dbselect = new SqlCeCommand("SELECT COUNT(*) FROM DYN_calendrier WHERE (equipe_home=@idt1 OR equipe_away=@idt2) AND date<@date AND DYN_calendrier.archives=0", connection3);
                                dbselect.Parameters.AddWithValue("@idt1", IDT);
                                dbselect.Parameters.AddWithValue("@idt2", IDT);
                                dbselect.Parameters.AddWithValue("@date", first);
                                dataGridView1.ClearSelection();
                                int comparaison = Convert.ToInt32(dbselect.ExecuteScalar());
                                dataGridView1.Rows[comparaison].Selected = true;
 
                                dbselect.Dispose();
                            }
                            catch (Exception ex)
                            {
                                calculs.Erreur("Pb selection index" + ex.Message);
                            }
                            doublerefresh = 0;
                        }


                        // Home side: its short name goes in cell (0,0) as a clickable label tagged
                        // with the team id, its logo, a .jpg named by abrev_logo, in cell (0,1); a
                        // logo that fails to load adds no picture box at all.
                        SqlCeCommand dbcmd8 = new SqlCeCommand("SELECT abrev_logo, nom_court_equipe FROM DYN_equipe WHERE id_equipe=@id", connection3);
                        dbcmd8.Parameters.AddWithValue("@id", home);
                        IDataReader reader5 = dbcmd8.ExecuteReader();
                        while (reader5.Read())
                        {

                            Label label4 = new Label();
                            label4.Dock = DockStyle.Fill;
                            label4.AutoSize = false;
                            label4.TextAlign = ContentAlignment.MiddleCenter;
                            label4.Font = new Font("Microsoft Sans Serif", 11f, FontStyle.Bold);
                            label4.Text = Convert.ToString(reader5["nom_court_equipe"]);
                            label4.Click += new EventHandler(this.NomEquipe_Click);
                            label4.Tag = home;
                            label4.Cursor = Cursors.Hand;
                            this.tableLayoutPanel1.Controls.Add(label4, 0, 0);

                            PictureBox obj1 = new PictureBox();

                            obj1.Height = 60;
                            obj1.Dock = DockStyle.Fill;
                            obj1.SizeMode = PictureBoxSizeMode.Zoom;

                            try
                            {
                               obj1.Image = new Bitmap(@"images\logos\Clubs\" + Convert.ToString(reader5["abrev_logo"]) + ".jpg");
                              obj1.Name = "picture_box_logo";
                              this.tableLayoutPanel1.Controls.Add(obj1, 0, 1);

                            }
                            catch
                            {

                            }


                        }
                        reader5.Dispose();

                        // Away side, built the same way in column 2.
                        SqlCeCommand dbcmd9 = new SqlCeCommand("SELECT abrev_logo, nom_court_equipe FROM DYN_equipe WHERE id_equipe=@id", connection3);
                        dbcmd9.Parameters.AddWithValue("@id", away);
                        IDataReader reader6 = dbcmd9.ExecuteReader();
                        while (reader6.Read())
                        {

                            Label label5 = new Label();
                            label5.Dock = DockStyle.Fill;
                            label5.AutoSize = false;
                            label5.TextAlign = ContentAlignment.MiddleCenter;
                            label5.Font = new Font("Microsoft Sans Serif", 11f, FontStyle.Bold);
                            label5.Text = Convert.ToString(reader6["nom_court_equipe"]);
                            label5.Click += new EventHandler(this.NomEquipe_Click);
                            label5.Tag = away;
                            label5.Cursor = Cursors.Hand;
                            this.tableLayoutPanel1.Controls.Add(label5, 2, 0);

                            PictureBox obj2 = new PictureBox();

                            obj2.Height = 60;
                            obj2.Dock = DockStyle.Fill;
                            obj2.SizeMode = PictureBoxSizeMode.Zoom;

                            try
                            {
                                obj2.Image = new Bitmap(@"images\logos\Clubs\" + Convert.ToString(reader6["abrev_logo"]) + ".jpg");
                                obj2.Name = "picture_box_logo";
                                this.tableLayoutPanel1.Controls.Add(obj2, 2, 1);
                            }
                            catch
                            {

                            }
                        }

                        reader6.Dispose();



                    }

                }
            }
            catch (Exception ex)
            {
                // Errors here go to calculs.Erreur rather than catch_error; the connection is
                // closed and disposed either way.
                calculs.Erreur("dcalendrier equipe" + ex.Message);
            }
            finally
            {
                connection3.Close();
                connection3.Dispose();
            }
        }

        /// <summary>
        /// Click on a team name in the match panel; its Tag holds the team id set in
        /// calendrier_eq_DaySelected.
        /// </summary>
        private void NomEquipe_Click(object sender, EventArgs e)
        {
            Label label = (Label)sender;

            int x = Convert.ToInt32(label.Tag);

            if (x > 0)
            {
                // The id is stored in frmSaisiesBoutons.Equipei before checkBox1 is checked;
                // CheckedChanged fires only when the value changes, so a click while the box is
                // already checked raises nothing.
                frmSaisiesBoutons.Equipei = x;
                this.checkBox1.Checked = true;
            }

        }

        /// <summary>
        /// Acts only on the Score column, index 1.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex ==1)
            {
                // Row tag holds the match id stored by the constructor.
                int x = Convert.ToInt32(this.dataGridView1.Rows[e.RowIndex].Tag);
                if (x>0)
                {
                    try
                    {
                        SqlCeConnection connectionT = new SqlCeConnection(connexion_bdd.ConnexionString);
                        connectionT.Open();
                        SqlCeCommand dbcmdT = new SqlCeCommand("SELECT * FROM DYN_calendrier WHERE match_id=@match",connectionT);
                        dbcmdT.Parameters.AddWithValue("@match", x);

                        IDataReader readerT = dbcmdT.ExecuteReader();
                        while (readerT.Read())
                        {
                            // Requires coupe at 0 and a flag of 1 in
                            // frmSaisiesBoutons.SimulationChampionnat at the match's
                            // competition_id, which serves directly as the array index.
                            if (Convert.ToInt32(readerT["coupe"]) == 0 && (frmSaisiesBoutons.SimulationChampionnat[Convert.ToInt32(readerT["competition_id"])] ==1))
                            {
                                
                                SqlCeCommand dbcmdT2 = new SqlCeCommand("SELECT COUNT(*) FROM DYN_stat WHERE match_id=@match", connectionT);
                                dbcmdT2.Parameters.AddWithValue("@match", x);
                                
                                // Only a match with rows in DYN_stat sets frmSaisiesBoutons.Matchi
                                // and checks checkBox2; as with checkBox1, nothing fires if the
                                // box is already checked.
                                if (Convert.ToInt32(dbcmdT2.ExecuteScalar())>0)
                                {
                                    frmSaisiesBoutons.Matchi = x;

                                    checkBox2.Checked = true;
                                    
                                              
                                    
                                }
                                dbcmdT2.Dispose();
                            }

                        }
                        readerT.Dispose();
                        connectionT.Close();
                        }
                    catch (Exception ex)
                    {
                        
                        
                    calculs.Erreur("Pb calendrier equipe content_clic" + ex.Message);
                    }
                    
                }
            }
        }

        /// <summary>
        /// Moves the calendar to the date of the match in the selected grid row.
        /// </summary>
        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            // Skipped while doublerefresh is 1, that is while calendrier_eq_DaySelected is itself
            // setting the selection.
            if (this.dataGridView1.SelectedRows.Count > 0 && this.doublerefresh == 0)
            {

                int selection = 0;
                try
                {
                    // If the row tag cannot be read, selection stays 0.
                    selection = Convert.ToInt32(this.dataGridView1.Rows[this.dataGridView1.SelectedRows[0].Index].Tag);
                }
                catch
                { }

                SqlCeConnection connection3 = new SqlCeConnection(connexion_bdd.ConnexionString);
                try
                {
                    connection3.Open();


                    SqlCeCommand dbselect1 = new SqlCeCommand("SELECT date FROM DYN_calendrier WHERE match_id=@match", connection3);
                    dbselect1.Parameters.AddWithValue("@match", selection);
                    DateTime d1 = Convert.ToDateTime(dbselect1.ExecuteScalar());

                    // The calendar is sent to the date one month later and then to d1, so the
                    // selection ends on the match day; any DaySelected this raises runs
                    // calendrier_eq_DaySelected, which wraps its own grid selection in
                    // doublerefresh.
                    this.calendrier_eq.SelectDate(d1.AddMonths(1));
                    this.calendrier_eq.SelectDate(d1);
                }
                catch (Exception ex)
                {
                    calculs.Erreur("+pb selection index changed calendrier equipe" + ex.Message);
                }
                finally
                {
                    connection3.Close();
                    connection3.Dispose();
                }
                
            }
        }
    }
}
