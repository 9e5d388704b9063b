/*
 * Loads every row of DYN_messages into auteur_sujet once, when the control is built, by date
 * descending and then by id descending. Unread rows are shown in bold. Each row carries its
 * message id and body in Tags, so picking a row needs no second query. The handler copies the row
 * into the labels, then sets lu=1 for that id and removes the bold. Database errors go to
 * calculs.Erreur.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace FENSARA
{
	/// <summary>
	/// The message screen: the manager's messages (DYN_messages) in auteur_sujet, newest first, unread in
	/// bold. A clicked row is shown below the list and becomes read (lu=1).
	/// </summary>
	public class messagerie : UserControl
	{
		public DataGridView auteur_sujet;
		private DataGridViewTextBoxColumn Auteur;
		private DataGridViewTextBoxColumn Sujet;
		private DataGridViewTextBoxColumn Le;
		private Panel panel1;
		public Label label_auteur;
		public Label label_sujet;
		public Label label_le;
		public Label label_message;

		public messagerie()
		{
			InitializeComponent();
			Sujet.HeaderText = frmSaisiesBoutons.RM.GetString("MESSAGE_SUJET");
			try
			{
				SqlCeConnection con = new SqlCeConnection(connexion_bdd.ConnexionString);
				con.Open();
				SqlCeCommand cmd = new SqlCeCommand("SELECT id, auteur, sujet, message, date, lu FROM DYN_messages ORDER BY date DESC, id DESC", con);
				IDataReader reader = cmd.ExecuteReader();
				while (reader.Read())
				{
					// Rows.Add returns the new row's index, which is used for the Tags below. The
					// date is shown in the current culture's short date pattern ("d").
					int i = auteur_sujet.Rows.Add(Convert.ToString(reader["auteur"]), Convert.ToString(reader["sujet"]),
						Convert.ToDateTime(reader["date"]).ToString("d", CultureInfo.CurrentCulture));
					// The UPDATE in auteur_sujet_ItemSelectionChanged matches on this id.
					auteur_sujet.Rows[i].Tag = Convert.ToInt32(reader["id"]);
					// The body has no column, so it is kept in the first cell's Tag for
					// label_message.
					auteur_sujet.Rows[i].Cells[0].Tag = Convert.ToString(reader["message"]);
					if (Convert.ToInt32(reader["lu"]) == 0)
						auteur_sujet.Rows[i].DefaultCellStyle.Font = new Font(auteur_sujet.Font, FontStyle.Bold);
				}
				reader.Dispose();
				con.Close();
			}
			catch (Exception ex)
			{
				calculs.Erreur("Messagerie" + ex.Message);
			}
		}

		// Affiche le message de la ligne et le marque lu
		public void auteur_sujet_ItemSelectionChanged(object sender, DataGridViewCellEventArgs e)
		{
			// Header clicks give RowIndex -1, and these and any out-of-range index are ignored.
			if (e.RowIndex < 0 || e.RowIndex >= auteur_sujet.Rows.Count)
				return;
			DataGridViewRow ligne = auteur_sujet.Rows[e.RowIndex];
			label_auteur.Text = Convert.ToString(ligne.Cells[0].Value);
			label_sujet.Text = Convert.ToString(ligne.Cells[1].Value);
			label_le.Text = Convert.ToString(ligne.Cells[2].Value);
			label_message.Text = Convert.ToString(ligne.Cells[0].Tag);
			try
			{
				SqlCeConnection con = new SqlCeConnection(connexion_bdd.ConnexionString);
				con.Open();
				SqlCeCommand cmd = new SqlCeCommand("UPDATE DYN_messages SET lu=1 WHERE id=@id", con);
				cmd.Parameters.AddWithValue("@id", ligne.Tag);
				cmd.ExecuteNonQuery();
				con.Close();
				// The bold is removed only after the UPDATE succeeds, so a failed write leaves the
				// row bold.
				ligne.DefaultCellStyle.Font = auteur_sujet.Font;
			}
			catch (Exception ex)
			{
				calculs.Erreur("Message lu" + ex.Message);
			}
		}

		private void InitializeComponent()
		{
			this.auteur_sujet = new System.Windows.Forms.DataGridView();
			this.Auteur = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Sujet = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Le = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label_auteur = new System.Windows.Forms.Label();
			this.label_sujet = new System.Windows.Forms.Label();
			this.label_le = new System.Windows.Forms.Label();
			this.label_message = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.auteur_sujet)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// auteur_sujet
			// 
			this.auteur_sujet.AllowUserToAddRows = false;
			this.auteur_sujet.AllowUserToDeleteRows = false;
			this.auteur_sujet.AllowUserToResizeRows = false;
			this.auteur_sujet.BackgroundColor = System.Drawing.Color.White;
			this.auteur_sujet.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.auteur_sujet.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.Auteur,
			this.Sujet,
			this.Le});
			this.auteur_sujet.Location = new System.Drawing.Point(3, 4);
			this.auteur_sujet.MultiSelect = false;
			this.auteur_sujet.Name = "auteur_sujet";
			this.auteur_sujet.ReadOnly = true;
			this.auteur_sujet.RowHeadersVisible = false;
			this.auteur_sujet.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.auteur_sujet.Size = new System.Drawing.Size(530, 275);
			// 
			// Auteur, Sujet, Le
			// 
			this.Auteur.HeaderText = "De :";
			this.Auteur.Width = 150;
			this.Sujet.HeaderText = "Sujet :";
			this.Sujet.Width = 280;
			this.Le.HeaderText = "Le :";
			this.Le.Width = 80;
			// 
			// panel1 : le message choisi
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.label_auteur);
			this.panel1.Controls.Add(this.label_sujet);
			this.panel1.Controls.Add(this.label_le);
			this.panel1.Controls.Add(this.label_message);
			this.panel1.Location = new System.Drawing.Point(3, 285);
			this.panel1.Size = new System.Drawing.Size(530, 241);
			this.label_auteur.Location = new System.Drawing.Point(3, 9);
			this.label_auteur.Size = new System.Drawing.Size(300, 15);
			this.label_sujet.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
			this.label_sujet.Location = new System.Drawing.Point(3, 29);
			this.label_sujet.Size = new System.Drawing.Size(520, 15);
			this.label_le.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label_le.Location = new System.Drawing.Point(440, 9);
			this.label_le.Size = new System.Drawing.Size(85, 15);
			this.label_message.Location = new System.Drawing.Point(3, 52);
			this.label_message.Size = new System.Drawing.Size(522, 184);
			// 
			// messagerie
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.auteur_sujet);
			this.Controls.Add(this.panel1);
			this.Name = "messagerie";
			this.Size = new System.Drawing.Size(537, 537);
			((System.ComponentModel.ISupportInitialize)(this.auteur_sujet)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
