using System;
using System.Drawing;
using System.Windows.Forms;

namespace FENSARA
{
	/// <summary>
	/// The transfers in the window: the overview (page_transfert) and, from the menu of its lists, the card of the
	/// player clicked (transfert, Joueuri), each in panel_centre.
	/// </summary>
	public partial class frmSaisiesBoutons
	{
		private void afficher_transferts(object sender, EventArgs e)
		{
			panel_centre.Controls.Clear();
			page_transfert show_transferts = new page_transfert();
			show_transferts.Location = new Point(0, 0);
			show_transferts.contextMenuStrip1.Items.Add("Voir le joueur", null, new EventHandler(afficher_joueur_transfert));
			panel_centre.Controls.Add(show_transferts);
		}

		private void afficher_joueur_transfert(object sender, EventArgs e)
		{
			panel_centre.Controls.Clear();
			transfert show_transfert = new transfert(Joueuri);
			show_transfert.Location = new Point(0, 0);
			panel_centre.Controls.Add(show_transfert);
		}
	}
}
