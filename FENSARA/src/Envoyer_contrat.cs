/*
 * Builds a form of fifteen labelled terms in two columns and fills in the start date from the
 * player's current contract. When the button is clicked, it checks the input, writes one
 * DYN_contrat row and plans the player's reply. The constructor opens its own connection to read
 * the end dates of the player's rows with accepte 4. envoyer_Click opens a second connection for
 * the insert. Champ places each input and Liste builds the fixed choice lists. The inputs they
 * return are kept in fields and read back at click time, and the hidden checkBox1 tells the host
 * that an offer went out.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlServerCe;

namespace FENSARA
{
    /// <summary>
    /// The manager's contract offer to a player, shown by transfert in its panel: the terms that Class_contrat weighs.
    /// Envoyer writes the offer of the manager's team to DYN_contrat (accepte 0) and plans the player's answer, his
    /// 'Choisir_contrat' event 7 days later, as the computer teams' offers do; then it checks checkBox1.
    /// A field left empty is refused with a message and nothing is written.
    /// </summary>
    public class Envoyer_contrat : UserControl
    {
        /// <summary>
        /// The player the offer is for: it filters the contract rows read at construction and
        /// becomes id_joueur of the new row.
        /// </summary>
        private int IdJoueur;
        /// <summary>
        /// Invisible and unchecked at first; it stays unchecked when input is refused or an
        /// exception is reported.
        /// </summary>
        public CheckBox checkBox1;
        /// <summary>
        /// Every list starts at "0", so for statut, responsabilite and promesse the SelectedIndex
        /// that is stored equals the number shown; duree is read through SelectedItem as a count of
        /// months.
        /// </summary>
        private ComboBox duree, statut, responsabilite, promesse;
        private DateTimePicker debut;
        /// <summary>
        /// Parsed only at click time, with Convert.ToInt32 (Convert.ToInt64 for
        /// clause_liberatoire); text that is not an integer raises an exception before the
        /// connection opens, so nothing is written.
        /// </summary>
        private TextBox salaire, prime, victoire_championnat, victoire_coupe, clause_liberatoire, augmentation_annuelle;
        /// <summary>
        /// Each is stored as 1 when checked and 0 otherwise.
        /// </summary>
        private CheckBox voiture, logement, liberation_europe, liberation_relegation;
        private Button envoyer;

        // mode: 2, une offre de contrat (le seul que transfert demande)
        public Envoyer_contrat(int IdJoueur, int mode)
        {
            this.IdJoueur = IdJoueur;
            // Tall enough for eight rows of 27 pixels from y 40, plus the button row below them.
            Size = new Size(516, 412);
            BackColor = Color.Transparent;
            duree = Champ(Liste("12", "24", "36", "48"), "Durée (mois)", 0);
            debut = Champ(new DateTimePicker() { Format = DateTimePickerFormat.Short }, "Début", 1);
            salaire = Champ(new TextBox(), "Salaire mensuel", 2);
            statut = Champ(Liste("0", "1", "2", "3", "4", "5", "6"), "Statut (0 à 6)", 3);
            voiture = Champ(new CheckBox(), "Voiture", 4);
            logement = Champ(new CheckBox(), "Logement", 5);
            responsabilite = Champ(Liste("0", "1", "2", "3"), "Responsabilité", 6);
            promesse = Champ(Liste("0", "1", "2", "3", "4", "5", "6", "7"), "Promesse de temps de jeu", 7);
            prime = Champ(new TextBox(), "Prime", 8);
            augmentation_annuelle = Champ(new TextBox(), "Augmentation annuelle (%)", 9);
            victoire_championnat = Champ(new TextBox(), "Prime titre de champion", 10);
            victoire_coupe = Champ(new TextBox(), "Prime victoire en coupe", 11);
            clause_liberatoire = Champ(new TextBox(), "Clause libératoire", 12);
            liberation_europe = Champ(new CheckBox(), "Libéré sans Europe", 13);
            liberation_relegation = Champ(new CheckBox(), "Libéré en cas de descente", 14);
            // Term 14 sits in row 7 at y 229, so the button at 40 + 8 × 27 = 256 is on the next
            // free row of the left column.
            envoyer = new Button() { Text = "Envoyer l'offre", Location = new Point(5, 40 + 8 * 27), Size = new Size(150, 25) };
            envoyer.Click += new EventHandler(envoyer_Click);
            Controls.Add(envoyer);
            // Added to Controls but hidden, so it takes up no visible space.
            checkBox1 = new CheckBox() { Visible = false };
            Controls.Add(checkBox1);

            // Le nouveau contrat commence demain, ou au lendemain de la fin du contrat en cours s'il finit plus tard
            DateTime jour = frmSaisiesBoutons.aujourdhui.Date.AddDays(1);
            // If the read fails, the start date stays at tomorrow.
            try
            {
                SqlCeConnection connev = new SqlCeConnection(connexion_bdd.ConnexionString);
                connev.Open();
                // Only the player's rows with accepte 4 are read; their end dates are the ones
                // that can push the start date later.
                SqlCeCommand commandefin = new SqlCeCommand("SELECT fin_jour, fin_mois, fin_annee FROM DYN_contrat WHERE id_joueur=@joueur AND accepte=4", connev);
                commandefin.Parameters.AddWithValue("@joueur", IdJoueur);
                IDataReader myFinReader = commandefin.ExecuteReader();
                while (myFinReader.Read())
                {
                    // Each end date is rebuilt from its separate day, month and year columns.
                    DateTime fin = new DateTime(Convert.ToInt32(myFinReader["fin_annee"]), Convert.ToInt32(myFinReader["fin_mois"]), Convert.ToInt32(myFinReader["fin_jour"]));
                    // jour only ever moves forward, so after the loop it is the day after the
                    // latest end date that is not already past. For example, if tomorrow is 11
                    // March and the ends are 15 June and 30 June, in either order, jour becomes 1
                    // July; an end of 5 March leaves 11 March.
                    if (fin >= jour)
                    {
                        jour = fin.AddDays(1);
                    }
                }
                myFinReader.Dispose();
                connev.Close();
            }
            catch (Exception e)
            {
                calculs.Erreur("Envoyer contrat debut " + e.Message);
            }
            // Set outside the try block, so the picker still gets a date when the query fails.
            debut.Value = jour;
        }

        // Un terme de l'offre: son libellé et sa saisie, sur deux colonnes
        private T Champ<T>(T saisie, string libelle, int n) where T : Control
        {
            // Even terms go in the left column at x 5 and odd terms in the right one at x 260, two
            // per row; for example, n 9 gives x 260 and y 40 + 4 × 27 = 148.
            int x = n % 2 == 0 ? 5 : 260;
            int y = 40 + (n / 2) * 27;
            // The label is 3 pixels lower than its input so their text lines up, and the input
            // starts 150 pixels to the right of the label.
            Controls.Add(new Label() { Text = libelle, Location = new Point(x, y + 3), Size = new Size(150, 20) });
            saisie.Location = new Point(x + 150, y);
            saisie.Width = 95;
            Controls.Add(saisie);
            return saisie;
        }

        private static ComboBox Liste(params string[] valeurs)
        {
            // With DropDownList only the listed values can be chosen, and SelectedIndex stays at
            // -1 until the user picks one, which envoyer_Click checks.
            ComboBox liste = new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList };
            liste.Items.AddRange(valeurs);
            return liste;
        }

        private void envoyer_Click(object sender, EventArgs e)
        {
            // A value made only of spaces counts as empty; the first empty box shows the message
            // and stops the click.
            foreach (TextBox saisie in new TextBox[] { salaire, prime, victoire_championnat, victoire_coupe, clause_liberatoire, augmentation_annuelle })
            {
                if (saisie.Text.Trim() == "")
                {
                    MessageBox.Show("Tous les termes de l'offre doivent être remplis.");
                    return;
                }
            }
            // A list with nothing picked (index -1) is refused the same way.
            foreach (ComboBox saisie in new ComboBox[] { duree, statut, responsabilite, promesse })
            {
                if (saisie.SelectedIndex < 0)
                {
                    MessageBox.Show("Tous les termes de l'offre doivent être remplis.");
                    return;
                }
            }
            try
            {
                DateTime aujourdhui = frmSaisiesBoutons.aujourdhui;
                // The end is the start plus the chosen number of months, minus one day; for
                // example, a start of 1 July with 12 months ends on 30 June of the next year.
                DateTime fin = debut.Value.Date.AddMonths(Convert.ToInt32(duree.SelectedItem)).AddDays(-1);
                SqlCeConnection connev = new SqlCeConnection(connexion_bdd.ConnexionString);
                // The emission date is the current game date. The start and end dates are split
                // into day, month and year columns, like the contract rows read by the
                // constructor.
                SqlCeCommand commandeoffre = new SqlCeCommand("INSERT INTO DYN_contrat (id_joueur, id_equipe, duree, debut_jour, debut_mois, debut_annee, fin_jour, fin_mois, fin_annee, salaire, voiture, logement, statut, responsabilite, promesse, accepte, emission_jour, emission_mois, emission_annee, prime, victoire_championnat, victoire_coupe, liberation_non_qualification_europe, augmentation_annuelle, clause_liberatoire, liberation_relegation) VALUES (@joueur, @equipe, @duree, @dj, @dm, @da, @fj, @fm, @fa, @salaire, @voiture, @logement, @statut, @responsabilite, @promesse, 0, @ej, @em, @ea, @prime, @championnat, @coupe, @europe, @augmentation, @clause, @relegation)", connev);
                commandeoffre.Parameters.AddWithValue("@joueur", IdJoueur);
                // The offering team is always the manager's own team.
                commandeoffre.Parameters.AddWithValue("@equipe", frmSaisiesBoutons.equipe_id);
                commandeoffre.Parameters.AddWithValue("@duree", Convert.ToInt32(duree.SelectedItem));
                commandeoffre.Parameters.AddWithValue("@dj", debut.Value.Day);
                commandeoffre.Parameters.AddWithValue("@dm", debut.Value.Month);
                commandeoffre.Parameters.AddWithValue("@da", debut.Value.Year);
                commandeoffre.Parameters.AddWithValue("@fj", fin.Day);
                commandeoffre.Parameters.AddWithValue("@fm", fin.Month);
                commandeoffre.Parameters.AddWithValue("@fa", fin.Year);
                commandeoffre.Parameters.AddWithValue("@salaire", Convert.ToInt32(salaire.Text));
                commandeoffre.Parameters.AddWithValue("@voiture", voiture.Checked ? 1 : 0);
                commandeoffre.Parameters.AddWithValue("@logement", logement.Checked ? 1 : 0);
                commandeoffre.Parameters.AddWithValue("@statut", statut.SelectedIndex);
                commandeoffre.Parameters.AddWithValue("@responsabilite", responsabilite.SelectedIndex);
                commandeoffre.Parameters.AddWithValue("@promesse", promesse.SelectedIndex);
                commandeoffre.Parameters.AddWithValue("@ej", aujourdhui.Day);
                commandeoffre.Parameters.AddWithValue("@em", aujourdhui.Month);
                commandeoffre.Parameters.AddWithValue("@ea", aujourdhui.Year);
                commandeoffre.Parameters.AddWithValue("@prime", Convert.ToInt32(prime.Text));
                commandeoffre.Parameters.AddWithValue("@championnat", Convert.ToInt32(victoire_championnat.Text));
                commandeoffre.Parameters.AddWithValue("@coupe", Convert.ToInt32(victoire_coupe.Text));
                commandeoffre.Parameters.AddWithValue("@europe", liberation_europe.Checked ? 1 : 0);
                commandeoffre.Parameters.AddWithValue("@augmentation", Convert.ToInt32(augmentation_annuelle.Text));
                commandeoffre.Parameters.AddWithValue("@clause", Convert.ToInt64(clause_liberatoire.Text));
                commandeoffre.Parameters.AddWithValue("@relegation", liberation_relegation.Checked ? 1 : 0);
                // Opened only after every parameter has been parsed, so a bad number never reaches
                // the database.
                connev.Open();
                commandeoffre.ExecuteNonQuery();
                commandeoffre.Dispose();

                // Le joueur répondra à toutes ses offres le jour de son événement, comme aux offres des autres clubs
                gestion_contrats.PlanifierChoix(connev, IdJoueur);
                // The connection stays open across PlanifierChoix, which is given the same
                // connection.
                connev.Close();
                // Checked only after both the insert and the planning have succeeded.
                checkBox1.Checked = true;
            }
            catch (Exception ex)
            {
                calculs.Erreur("Envoyer contrat " + ex.Message);
            }
        }
    }
}
