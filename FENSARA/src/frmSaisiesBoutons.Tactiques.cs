using System;
using System.Drawing;
using System.Windows.Forms;

namespace FENSARA
{
	/// <summary>
	/// The tactics in the window: the play-system editor (new_systeme) in panel_centre.
	/// </summary>
	public partial class frmSaisiesBoutons
	{
		private void afficher_tactiques(object sender, EventArgs e)
		{
			panel_centre.Controls.Clear();
			new_systeme show_tactiques = new new_systeme();
			show_tactiques.Location = new Point(0, 0);
			panel_centre.Controls.Add(show_tactiques);
		}
	}
}
