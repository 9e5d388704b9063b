/*
 * Loads a named system from the SQL Server Compact table DYN_systemes and from its XML file under
 * tactiques/systemes. The load rebuilds five player shapes, five defender shapes and a ball shape
 * on a ShapeContainer over pictureBox1, and fills per-frame position, action and info arrays for
 * up to 400 frames. Two button MouseDown handlers fill contextMenuStrip1. One lists the systems
 * already in the table, and its items call GetSysteme; the other lists XML files not yet in the
 * table, and its items call GetSystemeImport, which inserts a row first. Both item handlers
 * replace the painted Entete header, set XML_On to 1 and NomNouveauSysteme, then call
 * Charger_Systeme. Protection, read from the row and then from the XML, decides whether clicks on
 * players reach the editing handlers or ErreurModifier, and which of the modify, delete and test
 * buttons are enabled.
 */
namespace FENSARA
{
    using Microsoft.VisualBasic.PowerPacks;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.SqlServerCe;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.IO;
    using System.Windows.Forms;
    using System.Xml;
    using System.Xml.XPath;
    using System.Resources;

    public partial class new_systeme : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Tears down the shapes and labels of the previous load and reads the row named
        /// NomNouveauSysteme. It then reads the XML file: frame 1 places and styles the shapes, and
        /// frames 2 to 400 fill the arrays at index frame minus one. Any exception is reported
        /// through calculs.Erreur with a short prefix and stops the load at that point, leaving
        /// whatever was already rebuilt.
        /// </summary>
        private void Charger_Systeme()
        {

            try // Charger un systeme
            {
                // The method only reloads when XML_On is 1, and both menu handlers set it just
                // before calling here. Otherwise only the ball shape is brought to front at the
                // end.
                if (this.XML_On == 1)
                {
                    if (canvas != null)
                    {
                        canvas.Dispose();
                    }
                    this.panel_actions.Visible = false;
                    this.dataGridView1.Rows.Clear();
                    // These five labels are disposed with no null check, so they must already
                    // exist from an earlier load or setup. A null here jumps to the outer catch,
                    // and nothing is reloaded.
                    this.Joueurs[1].Affichage.Dispose();
                    this.Joueurs[2].Affichage.Dispose();
                    this.Joueurs[3].Affichage.Dispose();
                    this.Joueurs[4].Affichage.Dispose();
                    this.Joueurs[5].Affichage.Dispose();

                    // Index 0 is the ball, which has only the shape j. Indices 1 to 5 also have
                    // the defender shape jD. Each shape is moved to (-30, -30) before it is
                    // disposed.
                    for (int i = 0; i <= 5; i++)
                    {

                        if (Joueurs[i].j != null)
                        {
                            Joueurs[i].j.Location = new Point(-30, -30);
                            Joueurs[i].j.Dispose();
                        }
                        if (i > 0)
                        {
                            if (Joueurs[i].jD != null)
                            {
                                Joueurs[i].jD.Location = new Point(-30, -30);
                                Joueurs[i].jD.Dispose();
                            }
                        }



                    }
                    trackBar1.Value = 0;
                    // recharge les information du systeme
                    SqlCeConnection connexion = new SqlCeConnection(connexion_bdd.ConnexionString);
                    try
                    {
                        connexion.Open();
                        // Mettre a jour le systeme courant
                        this.Joueurs = new Scenario_joueur[6];
                        for (int i = 0; i <= 5; i++)
                        {
                            this.Joueurs[i] = new Scenario_joueur();
                        }
                        // A new ShapeContainer is built on each load. It is attached to
                        // pictureBox1 only after the row is read, and every shape is parented to
                        // it below.
                        canvas = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
                        canvas.Controls.Clear();
                        SqlCeCommand commande = new SqlCeCommand("SELECT * FROM DYN_systemes WHERE nom=@NomNouveau", connexion);
                        SqlCeParameter nom = new SqlCeParameter("@NomNouveau", SqlDbType.NVarChar, 200);
                        nom.Value = this.NomNouveauSysteme;
                        commande.Parameters.Add(nom);
                        System.Data.IDataReader lecture = commande.ExecuteReader();
                        int id_sys = 0;
                        // If several rows share the name, the last one read wins. If none matches,
                        // id_sys stays 0 and the other fields keep their values from the previous
                        // load.
                        while (lecture.Read())
                        {
                            // Récupération de la description

                            this.DescriptionNouveauSysteme = lecture["description"].ToString();
                            // This database value is overwritten below when the XML file has an
                            // information element with id 1.
                            this.Protection = Convert.ToInt32(lecture["protection"]);
                            this.Facea = Convert.ToInt32(lecture["defense"]);
                            this.IdFormationDepart = Convert.ToInt32(lecture["formation_depart"]);

                            id_sys = Convert.ToInt32(lecture["id"]);
                            this.Scenario = Convert.ToInt32(lecture["scenario"]);


                        }
                        lecture.Dispose();


                        // Facea is used as an index into ListeDefense. A defense value outside its
                        // range throws here, and the inner catch ends the load before the XML is
                        // read.
                        defense.Text = ListeDefense[Facea];


                        canvas.Parent = pictureBox1;

                        this.Ids = id_sys;
                        // The attacking shapes j (indices 0 to 5) and the defender shapes jD
                        // (indices 1 to 5) share one canvas, so all their coordinates are relative
                        // to pictureBox1.
                        this.Joueurs[1].j.Parent = canvas;

                        Joueurs[2].j.Parent = canvas;
                        Joueurs[3].j.Parent = canvas;
                        Joueurs[4].j.Parent = canvas;
                        Joueurs[5].j.Parent = canvas;
                        Joueurs[0].j.Parent = canvas;
                        Joueurs[1].jD.Parent = canvas;

                        Joueurs[2].jD.Parent = canvas;
                        Joueurs[3].jD.Parent = canvas;
                        Joueurs[4].jD.Parent = canvas;
                        Joueurs[5].jD.Parent = canvas;

                        // Frame 0 of InfoD is set to 0 here because the frame 1 parsing below
                        // skips the defenders' info values.
                        Joueurs[1].InfoD[0] = 0;
                        Joueurs[2].InfoD[0] = 0;
                        Joueurs[3].InfoD[0] = 0;
                        Joueurs[4].InfoD[0] = 0;
                        Joueurs[5].InfoD[0] = 0;
                        
                        // The path is relative to the working directory and is built from the
                        // system name. A missing or malformed file throws into the inner catch.
                        System.Xml.XPath.XPathDocument docNav = new System.Xml.XPath.XPathDocument("tactiques/systemes/" + this.NomNouveauSysteme + ".xml");

                        System.Xml.XPath.XPathNavigator XmlNavigator = docNav.CreateNavigator();
                        string XPathExpr = "//information[@id='1']";

                        System.Xml.XPath.XPathNodeIterator XmlNodeIterator = XmlNavigator.Select(XmlNavigator.Compile(XPathExpr));
                        if (XmlNodeIterator.Count != 0)
                        {
                            // From the first child, five sibling moves follow, so the sixth child
                            // is read as Protection and the seventh as Maximum. Without this
                            // element, both keep their earlier values.
                            XmlNodeIterator.MoveNext();
                            XmlNodeIterator.Current.MoveToFirstChild();
                            XmlNodeIterator.Current.MoveToNext();
                            XmlNodeIterator.Current.MoveToNext();
                            XmlNodeIterator.Current.MoveToNext();
                            XmlNodeIterator.Current.MoveToNext();
                            XmlNodeIterator.Current.MoveToNext();

                            Protection = Convert.ToInt32(XmlNodeIterator.Current.Value);
                            XmlNodeIterator.Current.MoveToNext();

                            Maximum = Convert.ToInt32(XmlNodeIterator.Current.Value);

                        }
                        // The first four children of Fin with id 1 are read in order as Debut_x,
                        // Debut_y, Fin_x and Fin_y.
                        XPathExpr = "//Fin[@id='1']";
                        XmlNodeIterator = XmlNavigator.Select(XmlNavigator.Compile(XPathExpr));
                        if (XmlNodeIterator.Count != 0)
                        {
                            XmlNodeIterator.MoveNext();
                            XmlNodeIterator.Current.MoveToFirstChild();
                            Debut_x = Convert.ToInt32(XmlNodeIterator.Current.Value);
                            XmlNodeIterator.Current.MoveToNext();
                            Debut_y = Convert.ToInt32(XmlNodeIterator.Current.Value);
                            XmlNodeIterator.Current.MoveToNext();
                            Fin_x = Convert.ToInt32(XmlNodeIterator.Current.Value);
                            XmlNodeIterator.Current.MoveToNext();
                            Fin_y = Convert.ToInt32(XmlNodeIterator.Current.Value);
                        }

                        // Each milliseconde element is one frame of 38 children in a fixed order.
                        // The first 20 are four per player 1 to 5 (x, y, action, info), then three
                        // for the ball (x, y, holder), then three per defender (x, y, info). Every
                        // read is a sibling move from the previous one, so one missing child
                        // shifts every later value.
                        XPathExpr = "//milliseconde[@id='1']";

                        XmlNodeIterator = XmlNavigator.Select(XmlNavigator.Compile(XPathExpr));
                        if (XmlNodeIterator.Count != 0)
                        {
                            for (int j = 1; j <= 5; j++)
                            {
                                XmlNodeIterator.MoveNext();
                                // MoveToFirstChild runs only for player 1. The walk for players 2
                                // to 5 continues on the same Current by sibling moves.
                                if (j == 1) { XmlNodeIterator.Current.MoveToFirstChild(); }
                                // recupere le joueur j de la milliseconde xyactiondebut et info

                                int xcurrent = Convert.ToInt32(XmlNodeIterator.Current.Value);
                                // Frame 1 is stored at index 0 of X, Y, Action and Info.
                                Joueurs[j].X[0] = xcurrent;

                                XmlNodeIterator.Current.MoveToNext();
                                int ycurrent = Convert.ToInt32(XmlNodeIterator.Current.Value);
                                Joueurs[j].Y[0] = ycurrent;

                                XmlNodeIterator.Current.MoveToNext();
                                Joueurs[j].Action[0] = Convert.ToInt32(XmlNodeIterator.Current.Value);

                                XmlNodeIterator.Current.MoveToNext();
                                Joueurs[j].Info[0] = Convert.ToInt32(XmlNodeIterator.Current.Value);

                                //positionner le joueur a sa place
                                Joueurs[j].j.Location = new Point(xcurrent, ycurrent);
                                // Each player is a 22 by 22 white shape with a black border and a
                                // hand cursor, placed at its frame 1 position.
                                Joueurs[j].j.Width = 22;
                                Joueurs[j].j.Height = 22;
                                Joueurs[j].j.BorderStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                                Joueurs[j].j.FillStyle = Microsoft.VisualBasic.PowerPacks.FillStyle.Solid;
                                Joueurs[j].j.FillColor = System.Drawing.Color.White;
                                Joueurs[j].j.BorderColor = System.Drawing.Color.Black;
                                Joueurs[j].j.Cursor = System.Windows.Forms.Cursors.Hand;



                                // A new label is created for each position because the old ones
                                // were disposed at the start. Its text comes from the resource
                                // keys POSTE_1 to POSTE_5.
                                Joueurs[j].Affichage = new System.Windows.Forms.Label();
                                Joueurs[j].Affichage.Cursor = System.Windows.Forms.Cursors.Hand;
                                Joueurs[j].Affichage.TextAlign = ContentAlignment.MiddleCenter;
                                Joueurs[j].Affichage.Text = frmSaisiesBoutons.RM.GetString("POSTE_"+j.ToString());
                                Joueurs[j].Affichage.Font = new System.Drawing.Font("Microsoft SANS serif", 8F, System.Drawing.FontStyle.Regular);
                                Joueurs[j].Affichage.AutoSize = true;
                                // The label is added to the user control, not to the canvas, so
                                // the picture box offset is added. For example, a player at (50,
                                // 60) with pictureBox1 at (10, 20) gets its label at (67, 84).
                                Joueurs[j].Affichage.Location = new Point(xcurrent + pictureBox1.Location.X + 7, ycurrent + pictureBox1.Location.Y + 4);



                                this.Controls.Add(Joueurs[j].Affichage);
                                Joueurs[j].Affichage.BringToFront();



                                // With a positive Protection (the XML value if present), clicks on
                                // the label or shape only reach ErreurModifier. With zero or less,
                                // each position gets its own click handler on both label and
                                // shape.
                                if (Protection > 0)
                                {
                                    Joueurs[j].Affichage.Click += ErreurModifier;
                                    Joueurs[j].j.Click += ErreurModifier;

                                }
                                else
                                {
                                    switch (j)
                                    {
                                        case 1:
                                            Joueurs[j].Affichage.Click += Meneur_clic;
                                            Joueurs[j].j.Click += Meneur_clic;
                                            break;
                                        case 2:
                                            Joueurs[j].Affichage.Click += Arriere_clic;
                                            Joueurs[j].j.Click += Arriere_clic;
                                            break;
                                        case 3:
                                            Joueurs[j].Affichage.Click += Ailier_clic;
                                            Joueurs[j].j.Click += Ailier_clic;
                                            break;
                                        case 4:
                                            Joueurs[j].Affichage.Click += Interieur_clic;
                                            Joueurs[j].j.Click += Interieur_clic;
                                            break;
                                        case 5:
                                            Joueurs[j].Affichage.Click += Pivot_clic;
                                            Joueurs[j].j.Click += Pivot_clic;
                                            break;
                                    }
                                }
                                // Player 5 stays on its info child, so the ball children that
                                // follow are reached by the next moves.
                                if (j != 5)
                                {
                                    XmlNodeIterator.Current.MoveToNext();
                                }

                            }
                            // le joueur non representer (ballon)
                            Joueurs[0].j.Width = 12;
                            Joueurs[0].j.Height = 12;
                            Joueurs[0].j.FillColor = System.Drawing.Color.DarkOrange;
                            Joueurs[0].j.FillStyle = Microsoft.VisualBasic.PowerPacks.FillStyle.Solid;
                            Joueurs[0].j.BorderStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                            // These three moves pass the ball's x, y and holder children of frame
                            // 1, which are not used. The ball is placed next to player 1 instead.
                            XmlNodeIterator.Current.MoveToNext();
                            XmlNodeIterator.Current.MoveToNext();

                            XmlNodeIterator.Current.MoveToNext();
                            // The ball starts 8 pixels left of and 5 pixels below player 1's
                            // location. For example, player 1 at (100, 200) puts the ball at (92,
                            // 205), which is also stored as frame 0 of its X and Y.
                            Joueurs[0].j.Location = new Point(Joueurs[1].j.Location.X - 8, Joueurs[1].j.Location.Y + 5);
                            Joueurs[0].j.BringToFront();
                            Joueurs[0].X[0] = Joueurs[0].j.Location.X;
                            Joueurs[0].Y[0] = Joueurs[0].j.Location.Y;
                            // Defenders in frame 1 read only x and y. The extra move for defenders
                            // 1 to 4 skips each info child, whose frame 0 value was set to 0
                            // above.
                            for (int j = 1; j <= 5; j++)
                            {
                                XmlNodeIterator.Current.MoveToNext();
                                int xcurrent = Convert.ToInt32(XmlNodeIterator.Current.Value);
                                XmlNodeIterator.Current.MoveToNext();
                                int ycurrent = Convert.ToInt32(XmlNodeIterator.Current.Value);

                                Joueurs[j].jD.Location = new Point(xcurrent, ycurrent);
                                // encoursD starts at 0 here and can be raised by later frames.
                                Joueurs[j].encoursD = 0;
                                Joueurs[j].XD[Joueurs[j].encoursD] = xcurrent;
                                Joueurs[j].YD[Joueurs[j].encoursD] = ycurrent;
                                Joueurs[j].jD.Width = 22;
                                Joueurs[j].jD.Height = 22;
                                Joueurs[j].jD.BorderStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                                Joueurs[j].jD.FillStyle = Microsoft.VisualBasic.PowerPacks.FillStyle.Solid;
                                Joueurs[j].jD.FillColor = System.Drawing.Color.LightBlue;
                                Joueurs[j].jD.BorderColor = System.Drawing.Color.Black;
                                if (j != 5) { XmlNodeIterator.Current.MoveToNext(); }
                            }
                        }

                        // Frames 2 to 400 are each found by their own XPath query over the whole
                        // document, and frame i is stored at index i minus 1. The arrays are
                        // therefore filled at indices 1 to 399. A frame id absent from the file
                        // leaves its index untouched.
                        for (int i = 2; i <= 400; i++)
                        {
                            XmlNavigator = docNav.CreateNavigator();
                            XPathExpr = "//milliseconde[@id='" + i.ToString() + "']";

                            XmlNodeIterator = XmlNavigator.Select(XmlNavigator.Compile(XPathExpr));
                            if (XmlNodeIterator.Count != 0)
                            {
                                for (int j = 1; j <= 5; j++)
                                {
                                    XmlNodeIterator.MoveNext();
                                    if (j == 1)
                                    {
                                        XmlNodeIterator.Current.MoveToFirstChild();
                                    }  //positions

                                    // For players 2 to 5, one move steps from the previous
                                    // player's info child to this player's x child.
                                    if (j != 1)
                                    {
                                        XmlNodeIterator.Current.MoveToNext();
                                    }
                                    //recupere le joueur j de la milliseconde xyactiondebut et info
                                    int xcurrent = Convert.ToInt32(XmlNodeIterator.Current.Value);
                                    Joueurs[j].X[i - 1] = xcurrent;

                                    XmlNodeIterator.Current.MoveToNext();
                                    int ycurrent = Convert.ToInt32(XmlNodeIterator.Current.Value);
                                    Joueurs[j].Y[i - 1] = ycurrent;
                                    XmlNodeIterator.Current.MoveToNext();  //action en cours

                                    // encours ends as the index of the last frame whose action is
                                    // non-zero, because later frames overwrite it. For example,
                                    // non-zero actions in frames 3 and 7 give 6.
                                    if (Convert.ToInt32(XmlNodeIterator.Current.Value) != 0)
                                    {
                                        Joueurs[j].encours = i - 1;
                                    }
                                    Joueurs[j].Action[i - 1] = Convert.ToInt32(XmlNodeIterator.Current.Value);

                                    XmlNodeIterator.Current.MoveToNext();

                                    Joueurs[j].Info[i - 1] = Convert.ToInt32(XmlNodeIterator.Current.Value);
                                }

                                // After player 5's info come the ball's x, y and holder. Unlike in
                                // frame 1, these values are kept.
                                XmlNodeIterator.Current.MoveToNext();
                                Joueurs[0].X[i - 1] = Convert.ToInt32(XmlNodeIterator.Current.Value);


                                XmlNodeIterator.Current.MoveToNext();
                                Joueurs[0].Y[i - 1] = Convert.ToInt32(XmlNodeIterator.Current.Value);

                                XmlNodeIterator.Current.MoveToNext();
                                // The ball's encours likewise ends on the last frame with a
                                // non-zero holder, and every holder value is stored in
                                // BalleJoueur.
                                if (Convert.ToInt32(XmlNodeIterator.Current.Value) != 0)
                                {
                                    Joueurs[0].encours = i - 1;
                                }
                                BalleJoueur[i - 1] = Convert.ToInt32(XmlNodeIterator.Current.Value);
                                // Each defender reads three children (x, y and info) and has no
                                // action value.
                                for (int j = 1; j <= 5; j++)
                                {
                                    XmlNodeIterator.Current.MoveToNext();
                                    int xcurrent = Convert.ToInt32(XmlNodeIterator.Current.Value);
                                    Joueurs[j].XD[i - 1] = xcurrent;
                                    XmlNodeIterator.Current.MoveToNext();
                                    int ycurrent = Convert.ToInt32(XmlNodeIterator.Current.Value);
                                    Joueurs[j].YD[i - 1] = ycurrent;

                                    if (Convert.ToInt32(XmlNodeIterator.Current.Value) != 0)
                                    {
                                        Joueurs[j].encoursD = i - 1;
                                    }

                                    XmlNodeIterator.Current.MoveToNext();
                                    Joueurs[j].InfoD[i - 1] = Convert.ToInt32(XmlNodeIterator.Current.Value);
                                }

                            }

                        }
                        connexion.Close();
                        connexion.Dispose();
                        // The buttons follow Protection as it stands after the XML was read, so
                        // the file's value wins over the row's.
                        if (this.Protection == 2)
                        {// st-importe
                            this.button_modifier.Enabled = false;
                            this.button_supprimer.Enabled = false;
                            this.button_tester.Enabled = false;
                        }
                        else
                        {
                            if (this.Protection == 1)
                            {// systeme existant

                                this.button_modifier.Enabled = false;
                                this.button_supprimer.Enabled = false;
                                this.button_tester.Enabled = true;
                            }
                            else
                            {// nouveau systeme
                                this.button_modifier.Enabled = true;
                                this.button_supprimer.Enabled = true;
                                this.button_tester.Enabled = true;
                            }
                        }

                    }
                    catch (Exception exp)
                    {
                        // Any failure inside the connection block ends the load here. The finally
                        // block still disposes the connection.
                        calculs.Erreur("new systeme 987" + exp.Message);
                    }
                    finally
                    {
                        connexion.Dispose();
                    }
                }
                // The ball shape is raised over the player shapes on every call, including when
                // XML_On is not 1 and nothing was reloaded.
                this.Joueurs[0].j.BringToFront();
            }
            catch (Exception exp)
            {
                calculs.Erreur("rr" + exp.Message);
            }
        }


        /// <summary>
        /// Click handler attached to every player label and shape when the loaded system is
        /// protected. It only shows the ERREUR_PROTECTION resource text.
        /// </summary>
        private void ErreurModifier(object sender, System.EventArgs e)
        {
            calculs.Erreur(frmSaisiesBoutons.RM.GetString("ERREUR_PROTECTION"));
            
        }


        /*-----------------------------------------------------------------------------------------------------*/

        private void Charger_MouseDown(object sender, MouseEventArgs e)
        {
            // Rebuilds contextMenuStrip1 from every row of DYN_systemes, sorted by name, whichever
            // mouse button is pressed. It shows the menu only for the left button, at the clicked
            // point inside the button.
            Point point = new Point(e.X, e.Y); // position where the mouse is

            Button affiche = (System.Windows.Forms.Button)sender;


            try
            {
                SqlCeConnection connexion = new SqlCeConnection(connexion_bdd.ConnexionString);
                connexion.Open();

                SqlCeCommand commande = new SqlCeCommand("SELECT nom,id FROM DYN_systemes ORDER BY nom ASC", connexion);
                System.Data.IDataReader lecture = commande.ExecuteReader();

                int i = 0;
                this.contextMenuStrip1.Items.Clear();
                while (lecture.Read())
                {
                    ToolStripMenuItem element = new ToolStripMenuItem();
                    // Item Name holds the row id as text and Text holds the system name.
                    // GetSysteme uses only Text to find the system.
                    element.Name = lecture.GetInt32(1).ToString();// Récupération de l'id
                    element.Text = lecture.GetString(0); // récupération du nom
                    element.Click += new EventHandler(GetSysteme);
                    i++;
                    this.contextMenuStrip1.Items.Add(element);
                }
                lecture.Dispose();
                commande.Dispose();

                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    this.contextMenuStrip1.Show(affiche, point);
                }


                connexion.Close();
                connexion.Dispose();
            }
          
            catch (Exception exp)
            {
                // An exception before the Show call means the message box appears instead of the
                // menu.
                MessageBox.Show(exp.Message);
            }
        }


        /// <summary>
        /// Loads the system picked in the menu under a new painted header 35 px high, placed just
        /// above groupBox_action, which is then moved to just below the header.
        /// </summary>
        private void GetSysteme(object sender, EventArgs e)
        {
            ToolStripMenuItem affiche = (System.Windows.Forms.ToolStripMenuItem)sender;
            this.titre.Text = affiche.Text;
            titre.Visible = false;
            // The old header is disposed before the new one is made, so Entete must not be null
            // when an item is picked.
            Entete.Dispose();
            this.Entete = new Label();
            this.Entete.AutoSize = false;
            this.Entete.Size = new System.Drawing.Size(this.Width, 35);
            this.Entete.Location = new Point(0, this.groupBox_action.Location.Y - this.Entete.Height);
            this.Entete.Paint += new PaintEventHandler(this.Entete_Paint);
            this.Controls.Add(this.Entete);
            this.Entete.BringToFront();
            // The header's top is set 35 pixels above groupBox_action, and the group box is then
            // set to header top plus 35. It therefore ends at the Y it started from: at 100, the
            // header goes to 65 and the box back to 100, so repeated picks do not drift.
            this.groupBox_action.Location = new Point(this.groupBox_action.Location.X, this.Entete.Height + this.Entete.Location.Y);







            // XML_On and NomNouveauSysteme must be set before Charger_Systeme, which checks the
            // first and loads by the second. Entete_Paint also reads the name, so the header shows
            // it when painted.
            this.XML_On = 1;
            this.NomNouveauSysteme = affiche.Text;
            this.Charger_Systeme();
        }

        /// <summary>
        /// Paints three horizontal lines at y 28 to 30 across the control's width in two close red
        /// shades. It then paints a small wedge narrowing from x 5 to 10 down to x 7 to 8 over y 31
        /// to 33, and the current NomNouveauSysteme in bold at (3, 10). Every pen, the font and the
        /// brush are disposed at the end of each paint.
        /// </summary>
        private void Entete_Paint(object sender, PaintEventArgs e)
        {
            Graphics e1 = e.Graphics;
            Pen myPen = new Pen(Color.FromArgb(161, 68, 65));
            Point pointone = new Point(0, 28);
            Point pointtwo = new Point(this.Width, 28);
            e1.DrawLine(myPen, pointone, pointtwo);

            Pen myPen2 = new Pen(Color.FromArgb(155, 56, 52));
            Point pointone2 = new Point(0, 29);
            Point pointtwo2 = new Point(this.Width, 29);
            e1.DrawLine(myPen2, pointone2, pointtwo2);


            Pen myPen3 = new Pen(Color.FromArgb(161, 68, 65));
            Point pointone3 = new Point(0, 30);
            Point pointtwo3 = new Point(this.Width, 30);
            e1.DrawLine(myPen3, pointone3, pointtwo3);

            Pen myPen4 = new Pen(Color.FromArgb(161, 68, 65));
            Point pointone4 = new Point(5, 31);
            Point pointtwo4 = new Point(10, 31);
            e1.DrawLine(myPen4, pointone4, pointtwo4);
            Pen myPen5 = new Pen(Color.FromArgb(161, 68, 65));
            Point pointone5 = new Point(6, 32);
            Point pointtwo5 = new Point(9, 32);
            e1.DrawLine(myPen5, pointone5, pointtwo5);
            Pen myPen6 = new Pen(Color.FromArgb(161, 68, 65));
            Point pointone6 = new Point(7, 33);
            Point pointtwo6 = new Point(8, 33);
            e1.DrawLine(myPen6, pointone6, pointtwo6);
            System.Drawing.Font drawFont = new System.Drawing.Font("MICROSOFT SANS SHERIF", 10, System.Drawing.FontStyle.Bold);
            SolidBrush drawBrush = new SolidBrush(Color.FromArgb(155, 56, 52));
            Point drawPoint = new Point(3, 10);
            string drawString = this.NomNouveauSysteme;
            e1.DrawString(drawString, drawFont, drawBrush, drawPoint);
            myPen.Dispose(); myPen2.Dispose(); myPen3.Dispose(); myPen4.Dispose(); myPen5.Dispose(); myPen6.Dispose();
            drawFont.Dispose(); drawBrush.Dispose();
        }

        /// <summary>
        /// Offers for import the XML files in tactiques/systemes whose name has no row in
        /// DYN_systemes, leaving out the file named base. Picking one calls GetSystemeImport.
        /// </summary>
        private void button_importer_MouseDown(object sender, MouseEventArgs e)
        {
            Point point = new Point(e.X, e.Y); // position where the mouse is
            Button affiche = (System.Windows.Forms.Button)sender;

            try
            {
                SqlCeConnection connexion = new SqlCeConnection(connexion_bdd.ConnexionString);
                connexion.Open();



                string[] fileArray = System.IO.Directory.GetFiles("tactiques/systemes", "*.xml");

                int nombre = fileArray.Length;
                SqlCeCommand commande2 = new SqlCeCommand("SELECT COUNT(*) FROM DYN_systemes", connexion);
                // The menu is built only when there are more files than rows. For example, 6 files
                // and 5 rows give 1, and the menu is rebuilt; 5 and 5 give 0, so nothing is
                // cleared or shown. This gate uses counts only, while names are checked per file
                // below.
                int nombre2 = nombre - Convert.ToInt32(commande2.ExecuteScalar());
                commande2.Dispose();

                if (nombre2 > 0)
                {
                    contextMenuStrip1.Items.Clear();
                    for (int i = 0; i < fileArray.Length; i++)
                    {
                        // The file's name without folder and extension is the system's name.
                        string nomFichier = System.IO.Path.GetFileNameWithoutExtension(fileArray[i]);

                        SqlCeCommand commande = new SqlCeCommand("SELECT COUNT(*) FROM DYN_systemes WHERE nom=@nom", connexion);
                        SqlCeParameter nom = new SqlCeParameter("@nom", SqlDbType.NVarChar, 200);
                        nom.Value = nomFichier;
                        commande.Parameters.Add(nom);

                        int ligne = Convert.ToInt32(commande.ExecuteScalar());
                        // A file qualifies only when no row has its name, and the file named base
                        // is always left out.
                        if ((ligne == 0) && (nomFichier != "base"))
                        {
                            ToolStripMenuItem element = new ToolStripMenuItem();
                            element.Text = nomFichier;
                            element.Click += new EventHandler(GetSystemeImport);
                            this.contextMenuStrip1.Items.Add(element);
                        }


                    }

                   

                    // As with the systems menu, the items are built on any button but shown only
                    // for the left one.
                    if (e.Button == System.Windows.Forms.MouseButtons.Left)
                    {
                        this.contextMenuStrip1.Show(affiche, point);
                    }
                }


                connexion.Close();
                connexion.Dispose();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }
        }

        /// <summary>
        /// Imports the picked XML file: reads its formation and defense values and inserts a row
        /// for it with protection 0. It then loads the file through Charger_Systeme, in the same
        /// way as GetSysteme.
        /// </summary>
        private void GetSystemeImport(object sender, EventArgs e)
        {



            ToolStripMenuItem affiche = (System.Windows.Forms.ToolStripMenuItem)sender;

            try
            {
                SqlCeConnection connexion = new SqlCeConnection(connexion_bdd.ConnexionString);
                connexion.Open();

                try
                {
                    System.Xml.XmlDocument doc1 = new System.Xml.XmlDocument();
                    doc1.Load("tactiques/systemes/" + affiche.Text + ".xml");

                    System.Xml.XPath.XPathNavigator XmlNavigator = doc1.CreateNavigator();
                    string XPathExpr = "//information[@id='1']";
                    System.Xml.XPath.XPathNodeIterator XmlNodeIterator = XmlNavigator.Select(XmlNavigator.Compile(XPathExpr));

                    if (XmlNodeIterator.Count != 0)
                    {
                        XmlNodeIterator.MoveNext();
                        // From the first child of information with id 1, two sibling moves reach
                        // the third child, read as IdFormationDepart. The next child is read as
                        // Facea.
                        XmlNodeIterator.Current.MoveToFirstChild();
                        XmlNodeIterator.Current.MoveToNext();
                        XmlNodeIterator.Current.MoveToNext();
                        IdFormationDepart = Convert.ToInt32(XmlNodeIterator.Current.Value);
                        XmlNodeIterator.Current.MoveToNext();
                        Facea = Convert.ToInt32(XmlNodeIterator.Current.Value);
                    }
                }
                catch (Exception exp)
                {
                    // If the file cannot be read, the error is reported and IdFormationDepart and
                    // Facea keep their current values, which the insert below then uses.
                    calculs.Erreur("oloiu" + exp.Message);
                }


                // création du systeme dans la bdd
                SqlCeCommand commande = new SqlCeCommand("INSERT INTO DYN_systemes (nom, formation_depart, description, duree, defense, protection) VALUES (@nom, " + IdFormationDepart + " , '', 0," + Facea + ",0)", connexion);
                // The row stores the name as a parameter and the two integers written into the
                // command text, plus an empty description, duration 0 and protection 0.
                // Charger_Systeme may still take a protection value from the file.
                SqlCeParameter nom = new SqlCeParameter("@nom", SqlDbType.NVarChar, 200);
                nom.Value = affiche.Text;
                commande.Parameters.Add(nom);
                commande.ExecuteNonQuery();
                commande.Dispose();
                connexion.Close();
                connexion.Dispose();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }


            // The header replacement and load below run even if the insert failed, because the
            // catch above only shows the message. In that case Charger_Systeme may find no row for
            // the name and keep the previous row values.
            titre.Visible = false;


            this.XML_On = 1;
            this.NomNouveauSysteme = affiche.Text;
            Entete.Dispose();
            this.Entete = new Label();
            this.Entete.AutoSize = false;
            this.Entete.Size = new System.Drawing.Size(this.Width, 35);
            this.Entete.Location = new Point(0, this.groupBox_action.Location.Y - this.Entete.Height);
            this.Entete.Paint += new PaintEventHandler(this.Entete_Paint);
            this.Controls.Add(this.Entete);
            this.Entete.BringToFront();
            this.groupBox_action.Location = new Point(this.groupBox_action.Location.X, this.Entete.Height + this.Entete.Location.Y);

            Charger_Systeme();
        }
    }
}
