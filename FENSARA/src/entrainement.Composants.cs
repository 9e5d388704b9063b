/*
 * Lays out and labels the training screen's controls and wires each one to its handler. The seven
 * slot panels and the four editor lists are built in loops that pair each control with its handler
 * by array index, so reordering one array without the other attaches the wrong handler. The
 * constructor then loads localized captions from frmSaisiesBoutons.RM and fills comboBox1 with
 * seven days.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace FENSARA
{
    /// <summary>
    /// Training planner: the seven hourly slots of the day picked in comboBox1 (panel1 to panel7),
    /// the session editor (comboBox4 kind, comboBox2 category, comboBox3 drill, comboBox5
    /// intensity) and the per-player grid glacialList1. comboBox6 is hidden: the handlers toggle
    /// it to redraw slot Creneau after a save.
    /// </summary>
    public partial class entrainement : System.Windows.Forms.UserControl
    {
        /// <summary>Day shown; every slot read and saved is keyed by it.</summary>
        public static DateTime JourAffiche;

        private System.ComponentModel.IContainer components = null;
        private Panel panel1, panel2, panel3, panel4, panel5, panel6, panel7;
        private ComboBox comboBox1, comboBox2, comboBox3, comboBox4, comboBox5, comboBox6;
        private Label label8, label9, label10, label11;
        private GlacialComponents.Controls.GlacialList glacialList1;
        private ContextMenuStrip contextMenuStrip1;
        private Button button1;

        public entrainement()
        {
            InitializeComponent();
            label10.Text = frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_TYPE_I");
            label8.Text = frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_COLLECTIF");
            label9.Text = frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_TYPE_I");
            label11.Text = frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INTE");
            // The columns exist only once InitializeComponent has added them, so their captions
            // must be set after it.
            glacialList1.Columns[0].Text = frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_JOUEUR");
            glacialList1.Columns[1].Text = frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_TYPE_I");
            glacialList1.Columns[2].Text = frmSaisiesBoutons.RM.GetString("ENTRAINEMENT_INTE");
            // The coming week, computed as comboBox1_SelectedIndexChanged reads an index: with
            // Retard 0 the first entry is the day after aujourdhui.
            for (int i = 0; i < 7; i++)
            {
                // With Retard 0 the offset is i+1, so entries run from aujourdhui+1 to
                // aujourdhui+7. Retard 1 also gives i+1, while Retard 2 gives i+2 and starts at
                // aujourdhui+2.
                comboBox1.Items.Add(frmSaisiesBoutons.aujourdhui.AddDays(i + (Retard > 0 ? 0 : 1) + Retard).ToString("D", CultureInfo.CurrentCulture));
            }
            // The handler is already attached, so setting the index loads the first day's slots as
            // soon as the control is built.
            comboBox1.SelectedIndex = 0;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new Panel(); this.panel2 = new Panel(); this.panel3 = new Panel(); this.panel4 = new Panel();
            this.panel5 = new Panel(); this.panel6 = new Panel(); this.panel7 = new Panel();
            this.comboBox1 = new ComboBox(); this.comboBox2 = new ComboBox(); this.comboBox3 = new ComboBox();
            this.comboBox4 = new ComboBox(); this.comboBox5 = new ComboBox(); this.comboBox6 = new ComboBox();
            this.label8 = new Label(); this.label9 = new Label(); this.label10 = new Label(); this.label11 = new Label();
            this.glacialList1 = new GlacialComponents.Controls.GlacialList();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.button1 = new Button();
            this.SuspendLayout();
            // 
            // comboBox1: the day
            // 
            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox1.Location = new Point(6, 6);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new Size(250, 21);
            this.comboBox1.SelectedIndexChanged += new EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // button1
            // 
            this.button1.Location = new Point(262, 5);
            this.button1.Name = "button1";
            this.button1.Size = new Size(30, 23);
            this.button1.Text = "...";
            this.button1.Click += new EventHandler(this.button1_Click);
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            // 
            // panel1..panel7: the slots 10H-11H .. 18H-19H
            // 
            Panel[] creneaux = { panel1, panel2, panel3, panel4, panel5, panel6, panel7 };
            EventHandler[] clics = { panel1_Click, panel2_Click, panel3_Click, panel4_Click, panel5_Click, panel6_Click, panel7_Click };
            for (int i = 0; i < 7; i++)
            {
                creneaux[i].BorderStyle = BorderStyle.FixedSingle;
                creneaux[i].Cursor = Cursors.Hand;
                creneaux[i].Location = new Point(6 + 75 * i, 36);
                creneaux[i].Name = "panel" + (i + 1);
                creneaux[i].Size = new Size(70, 105);
                creneaux[i].Click += clics[i];
                this.Controls.Add(creneaux[i]);
            }
            // 
            // the editor: label10/comboBox4 kind, label8/comboBox2 category, label9/comboBox3
            // drill, label11/comboBox5 intensity; all hidden until a slot is clicked
            // 
            Label[] etiquettes = { label10, label8, label9, label11 };
            ComboBox[] listes = { comboBox4, comboBox2, comboBox3, comboBox5 };
            EventHandler[] choix = { comboBox4_SelectedIndexChanged, comboBox2_SelectedIndexChanged, comboBox3_SelectedIndexChanged, comboBox5_SelectedIndexChanged };
            for (int i = 0; i < 4; i++)
            {
                etiquettes[i].Location = new Point(6, 152 + 50 * i);
                etiquettes[i].Size = new Size(150, 16);
                etiquettes[i].Visible = false;
                listes[i].DropDownStyle = ComboBoxStyle.DropDownList;
                listes[i].Location = new Point(6, 170 + 50 * i);
                listes[i].Size = new Size(150, 21);
                listes[i].Visible = false;
                listes[i].SelectedIndexChanged += choix[i];
                this.Controls.Add(etiquettes[i]);
                this.Controls.Add(listes[i]);
            }
            this.label8.Name = "label8"; this.label9.Name = "label9"; this.label10.Name = "label10"; this.label11.Name = "label11";
            this.comboBox2.Name = "comboBox2"; this.comboBox3.Name = "comboBox3"; this.comboBox4.Name = "comboBox4"; this.comboBox5.Name = "comboBox5";
            // 
            // comboBox6: hidden, two items so that "SelectedIndex = 1; SelectedIndex = a" always
            // changes the index and redraws slot Creneau
            // 
            this.comboBox6.Items.AddRange(new object[] { "0", "1" });
            this.comboBox6.SelectedIndex = 0;
            this.comboBox6.Name = "comboBox6";
            this.comboBox6.Visible = false;
            this.comboBox6.SelectedIndexChanged += new EventHandler(this.comboBox6_SelectedIndexChanged);
            // 
            // glacialList1: one row per player, his drill and intensity lists in columns 1 and 2
            // 
            this.glacialList1.Columns.Add(new GlacialComponents.Controls.GLColumn { Width = 146 });
            this.glacialList1.Columns.Add(new GlacialComponents.Controls.GLColumn { Width = 110 });
            this.glacialList1.Columns.Add(new GlacialComponents.Controls.GLColumn { Width = 110 });
            this.glacialList1.Location = new Point(165, 152);
            this.glacialList1.Name = "glacialList1";
            this.glacialList1.Size = new Size(366, 380);
            this.glacialList1.Visible = false;
            this.glacialList1.Paint += new PaintEventHandler(this.glacialList1_Paint);
            // 
            // entrainement
            // 
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.comboBox6);
            this.Controls.Add(this.glacialList1);
            this.Name = "entrainement";
            this.Size = new Size(537, 537);
            this.ResumeLayout(false);
        }
    }
}
