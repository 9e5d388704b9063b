using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace FENSARA
{
    /// <summary>
    /// A time-out panel for the user's team in a match. Building it adds fatigue to both teams at
    /// once. ActiverTm fills the list of talks from the score gap and starts the countdown. The
    /// chosen talk changes the Mental of the first five players of M.T[equipe] by random amounts
    /// and shows a message from their sum. The hidden checkBox1 is checked when a talk is given or
    /// the time runs out.
    /// </summary>
    public class TempsMort:UserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label label_minute;
        private Label label2;
        private Label label_seconde;
        public CheckBox checkBox1;
        private Button button1;
        private Label label1;
        public Timer timer4;
        private Label label3;
        private ComboBox comboBox1;

        /// <summary>
        /// Time left in milliseconds: duree minutes times 60000.
        /// </summary>
        public int DureeRestante;
        public info_match M;
        /// <summary>
        /// Length of the time-out in minutes, as passed to the constructor.
        /// </summary>
        public int dur;

        /// <summary>
        /// Index chosen in comboBox1, so one of cases 0 to 5 in the Gerer methods.
        /// </summary>
        public int TypeDemande;
        /// <summary>
        /// 1 to 8, set by ActiverTm from the score gap; it picks the Gerer method.
        /// </summary>
        public int TypeMessage;

        /// <summary>
        /// Index of the user's team in M.T, taken from M.Score.UserId.
        /// </summary>
        public int equipe;
        public int ecart;
        /// <summary>
        /// Index in M.T of the other team, compared with the entries of M.Score.EquipeReussi.
        /// </summary>
        public int adversaire;

        /// <summary>
        /// Sum of every variation drawn by AugmenterMental, before clamping; it decides the message
        /// shown. It starts at 0 and is changed only by AugmenterMental.
        /// </summary>
        private int gain;

        /// <summary>
        /// Field initialisers run before the constructor body, so frmSaisiesBoutons.RM must be
        /// loaded before a TempsMort is built. The order of each array is the order of the cases in
        /// the Gerer methods: index 0 here is case 0.
        /// </summary>
        private string[] LargeVictoire = new string[]{
            frmSaisiesBoutons.RM.GetString("TM_RELACHER"),
            frmSaisiesBoutons.RM.GetString("TM_CONTINUER"),
            frmSaisiesBoutons.RM.GetString("TM_CONTINUER2"),
            frmSaisiesBoutons.RM.GetString("TM_RIEN"),
            frmSaisiesBoutons.RM.GetString("TM_ATTENTION"),
            frmSaisiesBoutons.RM.GetString("TM_ATTENTION_RETOUR"),
        };

        /// <summary>
        /// Shown for a gap below 0. Its six entries match cases 0 to 5 as LargeVictoire's do, so
        /// both arrays must keep six items in step with the Gerer switches.
        /// </summary>
        private string[] LargeDefaite = new string[]{
            frmSaisiesBoutons.RM.GetString("TM_RIEN_PERDU"),
            frmSaisiesBoutons.RM.GetString("TM_ENCORE_PLUS"),
            frmSaisiesBoutons.RM.GetString("TM_CONTINUER3"),
            frmSaisiesBoutons.RM.GetString("TM_PAS_GRAND_CHOSE"),
            frmSaisiesBoutons.RM.GetString("TM_CONCENTRE"),
            frmSaisiesBoutons.RM.GetString("TM_MIEUX_FAIRE"),
        };

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer4 = new System.Windows.Forms.Timer(this.components);
            this.label_minute = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label_seconde = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // timer4
            // 
            this.timer4.Tick += new System.EventHandler(this.timer4_Tick);
            // 
            // label_minute
            // 
            this.label_minute.Font = new System.Drawing.Font("Score Board", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_minute.Location = new System.Drawing.Point(815, 6);
            this.label_minute.Name = "label_minute";
            this.label_minute.Size = new System.Drawing.Size(79, 53);
            this.label_minute.TabIndex = 0;
            this.label_minute.Text = "1";
            this.label_minute.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Score Board", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(883, 6);
            this.label2.Margin = new System.Windows.Forms.Padding(0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(36, 53);
            this.label2.TabIndex = 1;
            this.label2.Text = ":";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_seconde
            // 
            this.label_seconde.Font = new System.Drawing.Font("Score Board", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_seconde.Location = new System.Drawing.Point(910, 6);
            this.label_seconde.Name = "label_seconde";
            this.label_seconde.Size = new System.Drawing.Size(79, 53);
            this.label_seconde.TabIndex = 2;
            this.label_seconde.Text = "59";
            this.label_seconde.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(933, 62);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(80, 17);
            this.checkBox1.TabIndex = 3;
            this.checkBox1.Text = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.Visible = false;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(808, 263);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(189, 33);
            this.button1.TabIndex = 4;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(8, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 25);
            this.label1.TabIndex = 5;
            this.label1.Text = "label1";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(8, 87);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(57, 20);
            this.label3.TabIndex = 6;
            this.label3.Text = "label3";
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(13, 121);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(471, 21);
            this.comboBox1.TabIndex = 7;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // TempsMort
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.label_seconde);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label_minute);
            this.Name = "TempsMort";
            this.Size = new System.Drawing.Size(1016, 307);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// duree is in minutes: 2 gives DureeRestante 120000 and label_minute 2. Fatigue is added
        /// here, once, before any countdown. ActiverTm must still be called to fill the list and
        /// start timer4.
        /// </summary>
        public TempsMort(int duree, info_match M2)
        {
            InitializeComponent();
          
            M = M2;
            DureeRestante = duree * 60 * 1000;
            int valeur = DureeRestante / 60000;
            label_minute.Text = valeur.ToString();
            // For a whole number of minutes reste is always 0.
            int reste = DureeRestante - (valeur * 60000);
            label_seconde.Text = reste.ToString();

            button1.Text = frmSaisiesBoutons.RM.GetString("RETOUR_MATCH");
            label1.Text = frmSaisiesBoutons.RM.GetString("TEMPS_MORT")+" :";
            label3.Text = frmSaisiesBoutons.RM.GetString("TM_COLLECTIF") + " :";
            this.equipe = M.Score.UserId;
            this.dur = duree;
            GainFatigue(duree);
        }

        /// <summary>
        /// Must run before a talk is chosen: until then the list is empty and TypeMessage is 0,
        /// which no Gerer method handles. The items are cleared first so that a second call doesn't
        /// stack a second set.
        /// </summary>
        public void ActiverTm()
        {
            comboBox1.Items.Clear();
            // Gap seen from the user's side; UserId 0 subtracts from ScoreHome. E.g. UserId 1 with
            // 58 at home and 70 away gives 12.
            int ecart1 = 0;
            if (M.Score.UserId == 0)
            {
                ecart1 = M.Score.ScoreHome - M.Score.ScoreAway;
            }
            else
            {
                ecart1 = M.Score.ScoreAway - M.Score.ScoreHome;
            }
            this.ecart = ecart1;
            // adversaire is the other of the indices 0 and 1.
            adversaire = 0;
            if (M.Score.UserId == 0)
            {
                adversaire = 1;
            }
            // Bands: above 18 is 1, 11 to 18 is 2, 6 to 10 is 3, 0 to 5 is 4, -1 to -5 is 5, -6 to
            // -10 is 6, -11 to -18 is 7, and -19 or below is 8. A tied score gets the
            // LargeVictoire list.
            if (ecart1 > 18)
            {
                TypeMessage = 1;
                comboBox1.Items.AddRange(LargeVictoire);
            }
            else if (ecart1 > 10)
            {
                TypeMessage = 2;
                comboBox1.Items.AddRange(LargeVictoire);
            }
            else if (ecart1 > 5)
            {
                TypeMessage = 3;
                comboBox1.Items.AddRange(LargeVictoire);
            }
            else if (ecart1 >= 0)
            {
                TypeMessage = 4;
                comboBox1.Items.AddRange(LargeVictoire);
            }
            else if (ecart1 >= -5)
            {
                TypeMessage = 5;
                comboBox1.Items.AddRange(LargeDefaite);
            }
            else if (ecart1 >= -10)
            {
                TypeMessage = 6;
                comboBox1.Items.AddRange(LargeDefaite);
            }
            else if (ecart1 > -19)
            {
                TypeMessage = 7;
                comboBox1.Items.AddRange(LargeDefaite);
            }
            else
            {
                TypeMessage = 8;
                comboBox1.Items.AddRange(LargeDefaite);
            }
            // The countdown starts only here, not in the constructor.
            timer4.Enabled = true;
        }

        /// <summary>
        /// Applies to both teams and every player: duree * 6, capped at 100. A 2-minute time-out
        /// adds 12, so 95 becomes 100. A fault in M.T is logged, and the players already updated
        /// keep their gain.
        /// </summary>
        private void GainFatigue(int duree)
        {
            try
            {
                for (int i = 0; i <= 1; i++)
                {
                    for (int j = 0; j < M.T[i].NbJoueurs; j++)
                    {
                        M.T[i].j[j].Fatigue += (duree * 6);
                        if (M.T[i].j[j].Fatigue > 100)
                        {
                            M.T[i].j[j].Fatigue = 100;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                calculs.Erreur("Probleme gain fatigue temps morts" + ex.Message);
            }
        }

        private void timer4_Tick(object sender, EventArgs e)
        {
            // Interval is in milliseconds, as DureeRestante is.
            DureeRestante = DureeRestante - timer4.Interval;
            if (DureeRestante > 0)
            {
                int valeur = DureeRestante / 60000;
                label_minute.Text = valeur.ToString();
                int reste = DureeRestante - (valeur * 60000);
                // reste / 1000 is integer division, so seconds are whole: 83500 left shows 1 and
                // 23.
                double rst3 = (double)(reste / 1000);
                label_seconde.Text = rst3.ToString();
                // The last 10 seconds show in red.
                if (DureeRestante <= 10000)
                {
                    label_minute.ForeColor = Color.Red;
                    label_seconde.ForeColor = Color.Red;
                    label2.ForeColor = Color.Red;
                }
                else
                {
                    label_minute.ForeColor = Color.Black;
                    label_seconde.ForeColor = Color.Black;
                    label2.ForeColor = Color.Black;
                }
            }
            else
            {
                // At zero the timer stops and checkBox1 marks the time-out as over, the same
                // signal a given talk sends.
                timer4.Enabled = false;
                checkBox1.Checked = true;
            }
        }

        /// <summary>
        /// With nothing chosen (SelectedIndex -1) the click does nothing and the countdown goes on.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            TypeDemande = comboBox1.SelectedIndex;
            if (TypeDemande > -1)
            {
                // TypeMessage 6, 7 and 8 go to PetiteDefaite, BonneDefaite and GrosseDefaite, in
                // order of a growing gap; the methods' order in the file differs.
                switch (TypeMessage)
                {
                    case 1:
                        GererLargeVictoire();
                        break;
                    case 2:
                        GererBonneVictoire();
                        break;
                    case 3:
                        GererPetiteVictoire();
                        break;
                    case 4:
                        GererMatchSerre();
                        break;
                    case 5:
                        GererPetiteDefaiteSerree();
                        break;
                    case 6:
                        GererPetiteDefaite();
                        break;
                    case 7:
                        GererBonneDefaite();
                        break;
                    case 8:
                        GererGrosseDefaite();
                        break;
                }
                // The list is locked after the first talk.
                comboBox1.Enabled = false;
                string message = "";
                // On a first talk, gain is the sum of five draws (ten for case 4). Below -6 is
                // negative, -6 to 6 is neutral, and above 6 is positive.
                if (gain < -6)
                {
                    message = frmSaisiesBoutons.RM.GetString("TM_NEGATIF");
                }
                else if (gain <= 6)
                {
                    message = frmSaisiesBoutons.RM.GetString("TM_NEUTRE");
                }
                else
                {
                    message = frmSaisiesBoutons.RM.GetString("TM_POSITIF");
                }
                MessageBox.Show(message);
                checkBox1.Checked = true;
            }
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Talks for a gap above 18 (TypeMessage 1), by LargeVictoire index. In each case the
        /// TempsEcoule test comes before the QuartTemps test, so past that limit QuartTemps no
        /// longer matters. An exception is logged, and draws already applied stay.
        /// </summary>
        private void GererLargeVictoire()
        {
            try
            {
                Random rdm = new Random((int)DateTime.Now.Ticks);
                switch (TypeDemande)
                {
                    case 0:
                        if (M.Score.TempsEcoule > 2280000)
                        {
                            // Per player -11 to -3, so gain -55 to -15: always TM_NEGATIF on a
                            // first talk.
                            AugmenterMental(rdm, -11, -2);
                        }
                        else
                        {
                            // Per player -11 to 1; gain -55 to 5.
                            AugmenterMental(rdm, -11, 2);
                        }
                        break;
                    case 1:
                        if (M.Score.TempsEcoule > 2280000)
                        {
                            // 2 to 7 per player here, while with QuartTemps below 4 the same talk
                            // gives -7 to 1.
                            AugmenterMental(rdm, 2, 8);
                        }
                        else if (M.Score.QuartTemps >= 4)
                        {
                            AugmenterMental(rdm, 1, 6);
                        }
                        else
                        {
                            AugmenterMental(rdm, -7, 2);
                        }
                        break;
                    case 2:
                        if (M.Score.TempsEcoule > 2200000)
                        {
                            AugmenterMental(rdm, -7, 1);
                        }
                        else if (M.Score.QuartTemps >= 4)
                        {
                            AugmenterMental(rdm, 0, 4);
                        }
                        else
                        {
                            AugmenterMental(rdm, 1, 6);
                        }
                        break;
                    case 3:
                        if (M.Score.TempsEcoule > 2200000)
                        {
                            AugmenterMental(rdm, -7, 1);
                        }
                        else if (M.Score.QuartTemps >= 4)
                        {
                            AugmenterMental(rdm, -1, 4);
                        }
                        else
                        {
                            AugmenterMental(rdm, 2, 8);
                        }
                        break;
                    case 4:
                        // The same two draws are made in every Gerer method: -1 to 1, then 0 to 3.
                        // That is -1 to 4 per player and gain -5 to 20.
                        AugmenterMental(rdm, -1, 2); AugmenterMental(rdm, 0, 4);
                        break;
                    case 5:
                        int z = M.Score.EquipeReussi.Count - 1;
                        // Counts opponent entries among the last seven of EquipeReussi; with 10
                        // entries, indexes 9 down to 3. As Count is above 7, z2 is at least 1, so
                        // the z >= 0 test never ends the loop first.
                        int z2 = M.Score.EquipeReussi.Count - 7;
                        if (M.Score.EquipeReussi.Count > 7)
                        {
                            int paniersAdverses = 0;
                            while (z >= z2 && z >= 0)
                            {
                                if ((int)M.Score.EquipeReussi[z] == adversaire)
                                {
                                    paniersAdverses++;
                                }
                                z--;
                            }
                            // More recent opponent entries give a better range here: 2 to 6 for
                            // three or more, 1 to 4 for one or two, and -5 to 1 for none.
                            if (paniersAdverses >= 3)
                            {
                                AugmenterMental(rdm, 2, 7);
                            }
                            else if (paniersAdverses > 0)
                            {
                                AugmenterMental(rdm, 1, 5);
                            }
                            else if (paniersAdverses == 0)
                            {
                                AugmenterMental(rdm, -5, 2);
                            }
                        }
                        else
                        {
                            // With seven entries or fewer: 0 or 1 per player and gain 0 to 5,
                            // always TM_NEUTRE on a first talk.
                            AugmenterMental(rdm, 0, 2);
                        }
                        break;
                    case 6:
                        if (M.Score.QuartTemps <= 2)
                        {
                            AugmenterMental(rdm, 2, 8);
                        }
                        else if (M.Score.QuartTemps == 3)
                        {
                            AugmenterMental(rdm, 1, 6);
                        }
                        else if (M.Score.TempsEcoule > 2100000)
                        {
                            AugmenterMental(rdm, -8, 0);
                        }
                        else
                        {
                            AugmenterMental(rdm, -4, 5);
                        }
                        break;
                }
            }
            catch (Exception exe)
            {
                calculs.Erreur("Probleme de large victoire !" + exe.Message);
            }
        }

        /// <summary>
        /// Talks for a gap of 11 to 18 (TypeMessage 2), with the same test order as
        /// GererLargeVictoire.
        /// </summary>
        private void GererBonneVictoire()
        {
            try
            {
                Random rdm = new Random((int)DateTime.Now.Ticks);
                switch (TypeDemande)
                {
                    case 0:
                        if (M.Score.TempsEcoule > 2280000)
                        {
                            // Per player -9 to -1, gain -45 to -5, so TM_NEUTRE appears only at
                            // the top of the range.
                            AugmenterMental(rdm, -9, 0);
                        }
                        else
                        {
                            AugmenterMental(rdm, -4, 5);
                        }
                        break;
                    case 1:
                        if (M.Score.TempsEcoule > 2280000)
                        {
                            AugmenterMental(rdm, 1, 6);
                        }
                        else if (M.Score.QuartTemps >= 4)
                        {
                            AugmenterMental(rdm, 1, 5);
                        }
                        else
                        {
                            AugmenterMental(rdm, -7, 2);
                        }
                        break;
                    case 2:
                        if (M.Score.TempsEcoule > 2200000)
                        {
                            AugmenterMental(rdm, -4, 4);
                        }
                        else if (M.Score.QuartTemps >= 4)
                        {
                            AugmenterMental(rdm, 0, 4);
                        }
                        else
                        {
                            // Per player 2 to 8, gain 10 to 40: always TM_POSITIF on a first talk.
                            AugmenterMental(rdm, 2, 9);
                        }
                        break;
                    case 3:
                        if (M.Score.TempsEcoule > 2200000)
                        {
                            AugmenterMental(rdm, -4, 5);
                        }
                        else if (M.Score.QuartTemps >= 4)
                        {
                            AugmenterMental(rdm, 0, 4);
                        }
                        else
                        {
                            AugmenterMental(rdm, 2, 8);
                        }
                        break;
                    case 4:
                        AugmenterMental(rdm, -1, 2); AugmenterMental(rdm, 0, 4);
                        break;
                    case 5:
                        int z = M.Score.EquipeReussi.Count - 1;
                        int z2 = M.Score.EquipeReussi.Count - 7;
                        if (M.Score.EquipeReussi.Count > 7)
                        {
                            int paniersAdverses = 0;
                            while (z >= z2 && z >= 0)
                            {
                                if ((int)M.Score.EquipeReussi[z] == adversaire)
                                {
                                    paniersAdverses++;
                                }
                                z--;
                            }
                            // Three or more opponent entries give 3 to 7, one or two give 2 to 7,
                            // and none gives -3 to 1. Seven entries or fewer give -2 to 2.
                            if (paniersAdverses >= 3)
                            {
                                AugmenterMental(rdm, 3, 8);
                            }
                            else if (paniersAdverses > 0)
                            {
                                AugmenterMental(rdm, 2, 8);
                            }
                            else if (paniersAdverses == 0)
                            {
                                AugmenterMental(rdm, -3, 2);
                            }
                        }
                        else
                        {
                            AugmenterMental(rdm, -2, 3);
                        }
                        break;
                    case 6:
                        if (M.Score.QuartTemps <= 2)
                        {
                            AugmenterMental(rdm, 4, 8);
                        }
                        else if (M.Score.QuartTemps == 3)
                        {
                            AugmenterMental(rdm, 1, 4);
                        }
                        else if (M.Score.TempsEcoule > 2100000)
                        {
                            AugmenterMental(rdm, -6, 0);
                        }
                        else
                        {
                            AugmenterMental(rdm, -4, 5);
                        }
                        break;
                }
            }
            catch (Exception exe)
            {
                calculs.Erreur("Probleme de bonne victoire !" + exe.Message);
            }
        }

        /// <summary>
        /// Talks for a gap of 6 to 10 (TypeMessage 3).
        /// </summary>
        private void GererPetiteVictoire()
        {
            try
            {
                Random rdm = new Random((int)DateTime.Now.Ticks);
                switch (TypeDemande)
                {
                    case 0:
                        if (M.Score.TempsEcoule > 2280000)
                        {
                            AugmenterMental(rdm, -4, 5);
                        }
                        else
                        {
                            AugmenterMental(rdm, -1, 5);
                        }
                        break;
                    case 1:
                        if (M.Score.TempsEcoule > 2280000)
                        {
                            AugmenterMental(rdm, 1, 4);
                        }
                        else if (M.Score.QuartTemps >= 4)
                        {
                            AugmenterMental(rdm, -2, 5);
                        }
                        else
                        {
                            // Per player -8 to -3, gain -40 to -15: TM_NEGATIF on a first talk.
                            AugmenterMental(rdm, -8, -2);
                        }
                        break;
                    case 2:
                        if (M.Score.TempsEcoule > 2200000)
                        {
                            AugmenterMental(rdm, -2, 4);
                        }
                        else if (M.Score.QuartTemps >= 4)
                        {
                            AugmenterMental(rdm, 0, 4);
                        }
                        else
                        {
                            AugmenterMental(rdm, 2, 8);
                        }
                        break;
                    case 3:
                        if (M.Score.TempsEcoule > 2200000)
                        {
                            AugmenterMental(rdm, -4, 5);
                        }
                        else if (M.Score.QuartTemps >= 4)
                        {
                            AugmenterMental(rdm, 0, 4);
                        }
                        else
                        {
                            AugmenterMental(rdm, 2, 8);
                        }
                        break;
                    case 4:
                        AugmenterMental(rdm, -1, 2); AugmenterMental(rdm, 0, 4);
                        break;
                    case 5:
                        //équpe en reussite
                        int z = M.Score.EquipeReussi.Count - 1;
                        int z2 = M.Score.EquipeReussi.Count - 7;
                        if (M.Score.EquipeReussi.Count > 7)
                        {
                            int paniersAdverses = 0;
                            while (z >= z2 && z >= 0)
                            {
                                if ((int)M.Score.EquipeReussi[z] == adversaire)
                                {
                                    paniersAdverses++;
                                }
                                z--;
                            }
                            // Here the ranges barely depend on opponent entries: -4 to 4, -5 to 3
                            // and -5 to 2, or -2 to 2 with seven entries or fewer.
                            if (paniersAdverses >= 3)
                            {
                                AugmenterMental(rdm, -4, 5);
                            }
                            else if (paniersAdverses > 0)
                            {
                                AugmenterMental(rdm, -5, 4);
                            }
                            else if (paniersAdverses == 0)
                            {
                                AugmenterMental(rdm, -5, 3);
                            }
                        }
                        else
                        {
                            AugmenterMental(rdm, -2, 3);
                        }
                        break;
                    case 6:
                        if (M.Score.QuartTemps <= 2)
                        {
                            AugmenterMental(rdm, 4, 8);
                        }
                        else if (M.Score.QuartTemps == 3)
                        {
                            AugmenterMental(rdm, 2, 5);
                        }
                        else if (M.Score.TempsEcoule > 2100000)
                        {
                            AugmenterMental(rdm, -3, 4);
                        }
                        else
                        {
                            AugmenterMental(rdm, -4, 5);
                        }
                        break;
                }
            }
            catch (Exception exe)
            {
                calculs.Erreur("Probleme de petite victoire !" + exe.Message);
            }
        }


        /// <summary>
        /// Talks for a gap of 0 to 5 (TypeMessage 4), a tie included.
        /// </summary>
        private void GererMatchSerre()
        {
            try
            {
                Random rdm = new Random((int)DateTime.Now.Ticks);
                switch (TypeDemande)
                {
                    case 0:
                        if (M.Score.TempsEcoule > 2280000)
                        {
                            AugmenterMental(rdm, -2, 3);
                        }
                        else
                        {
                            AugmenterMental(rdm, 0, 5);
                        }
                        break;
                    case 1:
                        if (M.Score.TempsEcoule > 2280000)
                        {
                            // The TempsEcoule and QuartTemps branches both give -5 to 1; only a
                            // lower QuartTemps drops to -8 to -3.
                            AugmenterMental(rdm, -5, 2);
                        }
                        else if (M.Score.QuartTemps >= 4)
                        {
                            AugmenterMental(rdm, -5, 2);
                        }
                        else
                        {
                            AugmenterMental(rdm, -8, -2);
                        }
                        break;
                    case 2:
                        if (M.Score.TempsEcoule > 2200000)
                        {
                            // Per player 3 to 7 late in the match, gain 15 to 35: TM_POSITIF.
                            AugmenterMental(rdm, 3, 8);
                        }
                        else if (M.Score.QuartTemps >= 4)
                        {
                            AugmenterMental(rdm, 1, 8);
                        }
                        else
                        {
                            AugmenterMental(rdm, 1, 6);
                        }
                        break;
                    case 3:
                        if (M.Score.TempsEcoule > 2200000)
                        {
                            AugmenterMental(rdm, -1, 5);
                        }
                        else if (M.Score.QuartTemps >= 4)
                        {
                            AugmenterMental(rdm, 0, 4);
                        }
                        else
                        {
                            AugmenterMental(rdm, -4, 5);
                        }
                        break;
                    case 4:
                        AugmenterMental(rdm, -1, 2); AugmenterMental(rdm, 0, 4);
                        break;
                    case 5:
                        int z = M.Score.EquipeReussi.Count - 1;
                        int z2 = M.Score.EquipeReussi.Count - 7;
                        if (M.Score.EquipeReussi.Count > 7)
                        {
                            int paniersAdverses = 0;
                            while (z >= z2 && z >= 0)
                            {
                                if ((int)M.Score.EquipeReussi[z] == adversaire)
                                {
                                    paniersAdverses++;
                                }
                                z--;
                            }
                            if (paniersAdverses >= 3)
                            {
                                AugmenterMental(rdm, -1, 5);
                            }
                            else if (paniersAdverses > 0)
                            {
                                AugmenterMental(rdm, -2, 4);
                            }
                            else if (paniersAdverses == 0)
                            {
                                AugmenterMental(rdm, -5, 4);
                            }
                        }
                        else
                        {
                            AugmenterMental(rdm, -2, 3);
                        }
                        break;
                    case 6:
                        if (M.Score.QuartTemps <= 2)
                        {
                            AugmenterMental(rdm, 4, 8);
                        }
                        else if (M.Score.QuartTemps == 3)
                        {
                            AugmenterMental(rdm, -2, 3);
                        }
                        else if (M.Score.TempsEcoule > 2100000)
                        {
                            AugmenterMental(rdm, -1, 6);
                        }
                        else
                        {
                            AugmenterMental(rdm, -2, 5);
                        }
                        break;
                }
            }
            catch (Exception exe)
            {
                calculs.Erreur("Probleme de match serré !" + exe.Message);
            }
        }

        /// <summary>
        /// Talks for a gap of -1 to -5 (TypeMessage 5). Here and in the other defeat methods, the
        /// middle test of case 0 is QuartTemps == 4, so a larger QuartTemps falls to the last
        /// branch.
        /// </summary>
        private void GererPetiteDefaiteSerree()
        {
            try
            {
                Random rdm = new Random((int)DateTime.Now.Ticks);
                switch (TypeDemande)
                {
                    case 0:
                        if (M.Score.TempsEcoule > 2280000)
                        {
                            AugmenterMental(rdm, -1, 7);
                        }
                        else if (M.Score.QuartTemps == 4)
                        {
                            AugmenterMental(rdm, -2, 6);
                        }
                        else
                        {
                            AugmenterMental(rdm, -5, 5);
                        }
                        break;
                    case 1:
                        if (M.Score.TempsEcoule > 2280000)
                        {
                            AugmenterMental(rdm, 1, 7);
                        }
                        else if (M.Score.QuartTemps >= 4)
                        {
                            AugmenterMental(rdm, 1, 8);
                        }
                        else
                        {
                            AugmenterMental(rdm, -3, 5);
                        }
                        break;
                    case 2:
                        if (M.Score.TempsEcoule > 2200000)
                        {
                            AugmenterMental(rdm, -2, 4);
                        }
                        else if (M.Score.QuartTemps >= 4)
                        {
                            AugmenterMental(rdm, -1, 5);
                        }
                        else
                        {
                            // Per player 3 to 9, gain 15 to 45.
                            AugmenterMental(rdm, 3, 10);
                        }
                        break;
                    case 3:
                        if (M.Score.TempsEcoule > 2200000)
                        {
                            // All three branches draw 2 to 7, so the time makes no difference for
                            // this talk.
                            AugmenterMental(rdm, 2, 8);
                        }
                        else if (M.Score.QuartTemps >= 4)
                        {
                            AugmenterMental(rdm, 2, 8);
                        }
                        else
                        {
                            AugmenterMental(rdm, 2, 8);
                        }
                        break;
                    case 4:
                        AugmenterMental(rdm, -1, 2); AugmenterMental(rdm, 0, 4);
                        break;
                    case 5:
                        int z = M.Score.EquipeReussi.Count - 1;
                        int z2 = M.Score.EquipeReussi.Count - 7;
                        if (M.Score.EquipeReussi.Count > 7)
                        {
                            int paniersAdverses = 0;
                            while (z >= z2 && z >= 0)
                            {
                                if ((int)M.Score.EquipeReussi[z] == adversaire)
                                {
                                    paniersAdverses++;
                                }
                                z--;
                            }
                            if (paniersAdverses >= 3)
                            {
                                AugmenterMental(rdm, 3, 7);
                            }
                            else if (paniersAdverses > 0)
                            {
                                AugmenterMental(rdm, 0, 5);
                            }
                            else if (paniersAdverses == 0)
                            {
                                AugmenterMental(rdm, -5, 1);
                            }
                        }
                        else
                        {
                            AugmenterMental(rdm, -2, 3);
                        }
                        break;
                    case 6:
                        if (M.Score.QuartTemps <= 2)
                        {
                            AugmenterMental(rdm, 2, 8);
                        }
                        else if (M.Score.QuartTemps == 3)
                        {
                            AugmenterMental(rdm, 1, 6);
                        }
                        else if (M.Score.TempsEcoule > 2100000)
                        {
                            AugmenterMental(rdm, -3, 3);
                        }
                        else
                        {
                            AugmenterMental(rdm, -3, 4);
                        }
                        break;
                }
            }
            catch (Exception exe)
            {
                calculs.Erreur("Probleme de petite défaite sérréeeee !" + exe.Message);
            }
        }

        /// <summary>
        /// Talks for a gap of -19 or less (TypeMessage 8).
        /// </summary>
        private void GererGrosseDefaite()
        {
            try
            {
                Random rdm = new Random((int)DateTime.Now.Ticks);
                switch (TypeDemande)
                {
                    case 0:
                        if (M.Score.TempsEcoule > 2280000)
                        {
                            AugmenterMental(rdm, -8, -2);
                        }
                        else if (M.Score.QuartTemps == 4)
                        {
                            AugmenterMental(rdm, -6, 0);
                        }
                        else
                        {
                            AugmenterMental(rdm, -4, 5);
                        }
                        break;
                    case 1:
                        if (M.Score.TempsEcoule > 2280000)
                        {
                            AugmenterMental(rdm, -8, -3);
                        }
                        else if (M.Score.QuartTemps >= 4)
                        {
                            AugmenterMental(rdm, -7, 2);
                        }
                        else
                        {
                            AugmenterMental(rdm, -5, 6);
                        }
                        break;
                    case 2:
                        if (M.Score.TempsEcoule > 2200000)
                        {
                            AugmenterMental(rdm, -8, -2);
                        }
                        else if (M.Score.QuartTemps >= 4)
                        {
                            AugmenterMental(rdm, -6, 1);
                        }
                        else
                        {
                            AugmenterMental(rdm, -1, 8);
                        }
                        break;
                    case 3:
                        if (M.Score.TempsEcoule > 2200000)
                        {
                            // Every branch of case 3 is negative per player: -10 to -5, -8 to -1
                            // and -6 to -1.
                            AugmenterMental(rdm, -10, -4);
                        }
                        else if (M.Score.QuartTemps >= 4)
                        {
                            AugmenterMental(rdm, -8, 0);
                        }
                        else
                        {
                            AugmenterMental(rdm, -6, 0);
                        }
                        break;
                    case 4:
                        AugmenterMental(rdm, -1, 2); AugmenterMental(rdm, 0, 4);
                        break;
                    case 5:
                        //équpe en reussite
                        int z = M.Score.EquipeReussi.Count - 1;
                        int z2 = M.Score.EquipeReussi.Count - 7;
                        if (M.Score.EquipeReussi.Count > 7)
                        {
                            int paniersAdverses = 0;
                            while (z >= z2 && z >= 0)
                            {
                                if ((int)M.Score.EquipeReussi[z] == adversaire)
                                {
                                    paniersAdverses++;
                                }
                                z--;
                            }
                            if (paniersAdverses >= 3)
                            {
                                AugmenterMental(rdm, -2, 5);
                            }
                            else if (paniersAdverses > 0)
                            {
                                AugmenterMental(rdm, -4, 4);
                            }
                            else if (paniersAdverses == 0)
                            {
                                // No opponent entry among the last seven: per player -10 to -4,
                                // gain -50 to -20.
                                AugmenterMental(rdm, -10, -3);
                            }
                        }
                        else
                        {
                            AugmenterMental(rdm, -2, 3);
                        }
                        break;
                    case 6:
                        if (M.Score.QuartTemps <= 2)
                        {
                            AugmenterMental(rdm, 4, 8);
                        }
                        else if (M.Score.QuartTemps == 3)
                        {
                            AugmenterMental(rdm, -2, 4);
                        }
                        else if (M.Score.TempsEcoule > 2100000)
                        {
                            AugmenterMental(rdm, -11, -3);
                        }
                        else
                        {
                            AugmenterMental(rdm, -7, 1);
                        }
                        break;
                }
            }
            catch (Exception exe)
            {
                calculs.Erreur("Probleme de grosse défaite !" + exe.Message);
            }
        }

        /// <summary>
        /// Talks for a gap of -11 to -18 (TypeMessage 7).
        /// </summary>
        private void GererBonneDefaite()
        {
            try
            {
                Random rdm = new Random((int)DateTime.Now.Ticks);
                switch (TypeDemande)
                {
                    case 0:
                        if (M.Score.TempsEcoule > 2280000)
                        {
                            // Late in the match case 0 gives -7 to -2 per player, gain -35 to -10:
                            // TM_NEGATIF.
                            AugmenterMental(rdm, -7, -1);
                        }
                        else if (M.Score.QuartTemps == 4)
                        {
                            AugmenterMental(rdm, -5, 1);
                        }
                        else
                        {
                            AugmenterMental(rdm, -3, 5);
                        }
                        break;
                    case 1:
                        if (M.Score.TempsEcoule > 2280000)
                        {
                            AugmenterMental(rdm, -6, -1);
                        }
                        else if (M.Score.QuartTemps >= 4)
                        {
                            AugmenterMental(rdm, -5, 5);
                        }
                        else
                        {
                            AugmenterMental(rdm, -2, 6);
                        }
                        break;
                    case 2:
                        if (M.Score.TempsEcoule > 2200000)
                        {
                            // Late in the match case 2 gives -6 to -2 per player, gain -30 to -10.
                            AugmenterMental(rdm, -6, -1);
                        }
                        else if (M.Score.QuartTemps >= 4)
                        {
                            AugmenterMental(rdm, -4, 1);
                        }
                        else
                        {
                            AugmenterMental(rdm, 0, 8);
                        }
                        break;
                    case 3:
                        if (M.Score.TempsEcoule > 2200000)
                        {
                            AugmenterMental(rdm, -8, -3);
                        }
                        else if (M.Score.QuartTemps >= 4)
                        {
                            AugmenterMental(rdm, -6, 2);
                        }
                        else
                        {
                            AugmenterMental(rdm, -4, 3);
                        }
                        break;
                    case 4:
                        AugmenterMental(rdm, -1, 2); AugmenterMental(rdm, 0, 4);
                        break;
                    case 5:
                        //équpe en reussite
                        int z = M.Score.EquipeReussi.Count - 1;
                        int z2 = M.Score.EquipeReussi.Count - 7;
                        if (M.Score.EquipeReussi.Count > 7)
                        {
                            int paniersAdverses = 0;
                            while (z >= z2 && z >= 0)
                            {
                                if ((int)M.Score.EquipeReussi[z] == adversaire)
                                {
                                    paniersAdverses++;
                                }
                                z--;
                            }
                            if (paniersAdverses >= 3)
                            {
                                AugmenterMental(rdm, -1, 5);
                            }
                            else if (paniersAdverses > 0)
                            {
                                AugmenterMental(rdm, -3, 4);
                            }
                            else if (paniersAdverses == 0)
                            {
                                AugmenterMental(rdm, -7, 1);
                            }
                        }
                        else
                        {
                            AugmenterMental(rdm, -2, 3);
                        }
                        break;
                    case 6:
                        if (M.Score.QuartTemps <= 2)
                        {
                            AugmenterMental(rdm, 4, 9);
                        }
                        else if (M.Score.QuartTemps == 3)
                        {
                            AugmenterMental(rdm, -1, 6);
                        }
                        else if (M.Score.TempsEcoule > 2100000)
                        {
                            AugmenterMental(rdm, -6, 1);
                        }
                        else
                        {
                            AugmenterMental(rdm, -5, 4);
                        }
                        break;
                }
            }
            catch (Exception exe)
            {
                calculs.Erreur("Probleme de bonne défaite !" + exe.Message);
            }
        }

        /// <summary>
        /// Talks for a gap of -6 to -10 (TypeMessage 6).
        /// </summary>
        private void GererPetiteDefaite()
        {
            try
            {
                Random rdm = new Random((int)DateTime.Now.Ticks);
                switch (TypeDemande)
                {
                    case 0:
                        if (M.Score.TempsEcoule > 2280000)
                        {
                            AugmenterMental(rdm, -3, 5);
                        }
                        else if (M.Score.QuartTemps == 4)
                        {
                            AugmenterMental(rdm, -1, 6);
                        }
                        else
                        {
                            // Per player 0 to 6, gain 0 to 30.
                            AugmenterMental(rdm, 0, 7);
                        }
                        break;
                    case 1:
                        if (M.Score.TempsEcoule > 2280000)
                        {
                            AugmenterMental(rdm, -4, 5);
                        }
                        else if (M.Score.QuartTemps >= 4)
                        {
                            AugmenterMental(rdm, -3, 4);
                        }
                        else
                        {
                            AugmenterMental(rdm, -1, 6);
                        }
                        break;
                    case 2:
                        if (M.Score.TempsEcoule > 2200000)
                        {
                            AugmenterMental(rdm, -3, 5);
                        }
                        else if (M.Score.QuartTemps >= 4)
                        {
                            // Per player 2 to 4, gain 10 to 20: TM_POSITIF.
                            AugmenterMental(rdm, 2, 5);
                        }
                        else
                        {
                            AugmenterMental(rdm, 1, 8);
                        }
                        break;
                    case 3:
                        if (M.Score.TempsEcoule > 2200000)
                        {
                            AugmenterMental(rdm, -4, 5);
                        }
                        else if (M.Score.QuartTemps >= 4)
                        {
                            AugmenterMental(rdm, -1, 6);
                        }
                        else
                        {
                            AugmenterMental(rdm, -2, 6);
                        }
                        break;
                    case 4:
                        AugmenterMental(rdm, -1, 2); AugmenterMental(rdm, 0, 4);
                        break;
                    case 5:
                        int z = M.Score.EquipeReussi.Count - 1;
                        int z2 = M.Score.EquipeReussi.Count - 7;
                        if (M.Score.EquipeReussi.Count > 7)
                        {
                            int paniersAdverses = 0;
                            while (z >= z2 && z >= 0)
                            {
                                if ((int)M.Score.EquipeReussi[z] == adversaire)
                                {
                                    paniersAdverses++;
                                }
                                z--;
                            }
                            if (paniersAdverses >= 3)
                            {
                                AugmenterMental(rdm, 2, 7);
                            }
                            else if (paniersAdverses > 0)
                            {
                                AugmenterMental(rdm, 0, 5);
                            }
                            else if (paniersAdverses == 0)
                            {
                                AugmenterMental(rdm, -5, 2);
                            }
                        }
                        else
                        {
                            AugmenterMental(rdm, -2, 3);
                        }
                        break;
                    case 6:
                        if (M.Score.QuartTemps <= 2)
                        {
                            AugmenterMental(rdm, 2, 6);
                        }
                        else if (M.Score.QuartTemps == 3)
                        {
                            AugmenterMental(rdm, 1, 6);
                        }
                        else if (M.Score.TempsEcoule > 2100000)
                        {
                            AugmenterMental(rdm, -5, 5);
                        }
                        else
                        {
                            AugmenterMental(rdm, -3, 5);
                        }
                        break;
                }
            }
            catch (Exception exe)
            {
                calculs.Erreur("Probleme de petite défaite !" + exe.Message);
            }
        }

        /// <summary>
        /// Keeps Mental between 1 and 100 after each change.
        /// </summary>
        private void VerifierMental(int h, int j)
        {
            if (M.T[h].j[j].Mental > 100)
            {
                M.T[h].j[j].Mental = 100;
            }
            else if (M.T[h].j[j].Mental < 1)
            {
                M.T[h].j[j].Mental = 1;
            }
        }

        /// <summary>
        /// Draws one variation per player for the first five entries of M.T[equipe].j, so that team
        /// needs at least five players. Random.Next excludes its upper bound: (-11, -2) gives -11
        /// to -3. gain gets the drawn value, not the clamped one: Mental 98 with +5 ends at 100,
        /// but gain still counts 5.
        /// </summary>
        private void AugmenterMental(Random rdm, int debut, int fin)
        {
            for (int i = 0; i < 5; i++)
            {
                int variation = rdm.Next(debut, fin);
                gain += variation;
                M.T[equipe].j[i].Mental += variation;
                VerifierMental(equipe, i);
            }
        }


    }
}
