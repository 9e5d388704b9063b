using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace FENSARA
{
	/// <summary>
	/// Description résumée de Form2.
	/// </summary>
	public partial class Form2 : System.Windows.Forms.Form
	{
		public Form2()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Form
			//
			InitializeComponent();
            this.Text = frmSaisiesBoutons.RM.GetString("NOM_RACCOURCIS");
            label1.Text = frmSaisiesBoutons.RM.GetString("NOM_RACCOURCIS") + " :";
            button1.Text = frmSaisiesBoutons.RM.GetString("VALIDER");
		}



        private void button1_Click(object sender, EventArgs e)
        {
            // Tag starts as the string "0"; only this button sets integer 1, telling callers the
            // entry was confirmed rather than the window closed.
            textBox1.Tag = 1;
            Close();
        }
        
	}
}
