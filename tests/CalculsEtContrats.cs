/*
 * Tests contract offers and the recomputation of player averages, and, in a second class, logo
 * recolouring and the shortcut-name dialog. Joueur recomputes the averages and picks the best
 * player under contract. Offre builds a contract for him at a chosen share of his price, and each
 * test reads the refus code and the calcul score that Create leaves on the contract. Refus is 0
 * for an accepted offer, 1 for a status above his level and 2 for a very low salary.
 */
using System;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using FENSARA;
using Xunit;

// Contract scoring and the daily averages, on a fresh copy of the seed.
public class CalculsEtContrats : TestBase
{
    static object Scalaire(SqlCeConnection c, string sql)
    {
        return new SqlCeCommand(sql, c).ExecuteScalar();
    }

    // The best player under contract, once the averages are recomputed (as each day does): his
    // level is status 1, the highest but 0.
    static int Joueur(SqlCeConnection c, out int equipe)
    {
        calculs.VerifierMoyenne(c);
        int joueur = Convert.ToInt32(Scalaire(c, "SELECT joueur_id FROM DYN_joueur WHERE team_id>0 ORDER BY moyenne DESC"));
        equipe = Convert.ToInt32(Scalaire(c, "SELECT team_id FROM DYN_joueur WHERE joueur_id=" + joueur));
        Assert.True(Convert.ToDouble(Scalaire(c, "SELECT moyenne FROM DYN_joueur WHERE joueur_id=" + joueur)) >= 13.5);
        return joueur;
    }

    // Offer at the monthly salary his value asks for on 1 July (value/13/12 plus 2000).
    static Class_contrat Offre(SqlCeConnection c, int joueur, int equipe, int statut, double partDuSalaire)
    {
        // The game date is set first so the offer is made on 1 July.
        frmSaisiesBoutons.aujourdhui = new DateTime(2010, 7, 1, 1, 0, 0);
        long valeur = Convert.ToInt64(Scalaire(c, "SELECT joueur_valeur FROM DYN_joueur WHERE joueur_id=" + joueur));
        // The long value is divided as integers before scaling. A value of 1,560,000 gives
        // 1,560,000/13 = 120,000, then /12 = 10,000, then +2000 = 12,000; a share of 0.25 gives
        // 3,000, and the cast to int drops any fraction.
        int salaire = (int)((valeur / 13 / 12 + 2000) * partDuSalaire);
        Class_contrat contrat = new Class_contrat();
        contrat.Create(c, joueur, equipe, 24, 1, 7, 2010, 30, 6, 2012, salaire, 0, 0, statut, 0, 0, 0,
            1, 7, 2010, 0, 0, 0, 0, 0, 0, 0);
        return contrat;
    }

    [Fact]
    public void Une_offre_juste_est_notee_sans_refus()
    {
        using (SqlCeConnection c = new SqlCeConnection(connexion_bdd.ConnexionString))
        {
            c.Open();
            int equipe;
            int joueur = Joueur(c, out equipe);
            Class_contrat contrat = Offre(c, joueur, equipe, 1, 1);
            Assert.Equal(0, contrat.refus);
            // statut 1 (245), the salary at his price (79) and 70 for a duration above 22 months.
            Assert.True(contrat.calcul >= 245 + 79 + 70, contrat.calcul.ToString());
        }
    }

    // A status above his level (0 for his 1) is refused, one below it (2) is not. His level follows his average
    // as stored: 13.2 is above 13, so status 1, the one the clubs' offers give him (gestion_contrats).
    [Fact]
    public void Un_statut_au_dessus_de_son_niveau_est_refuse()
    {
        using (SqlCeConnection c = new SqlCeConnection(connexion_bdd.ConnexionString))
        {
            c.Open();
            int equipe;
            int joueur = Joueur(c, out equipe);
            // Both offers come before the average is changed, so they use the level from the
            // average Joueur recomputed.
            Assert.Equal(1, Offre(c, joueur, equipe, 0, 1).refus);
            Assert.Equal(0, Offre(c, joueur, equipe, 2, 1).refus);
            new SqlCeCommand("UPDATE DYN_joueur SET moyenne=13.2 WHERE joueur_id=" + joueur, c).ExecuteNonQuery();
            Assert.Equal(0, Offre(c, joueur, equipe, 1, 1).refus);
        }
    }

    [Fact]
    public void Un_salaire_tres_bas_est_refuse()
    {
        using (SqlCeConnection c = new SqlCeConnection(connexion_bdd.ConnexionString))
        {
            c.Open();
            int equipe;
            int joueur = Joueur(c, out equipe);
            // A quarter of the salary his price asks; the refus code is 2 here, not the 1 given
            // for a status above his level.
            Class_contrat contrat = Offre(c, joueur, equipe, 1, 0.25);
            Assert.Equal(2, contrat.refus);
        }
    }

    [Fact]
    public void VerifierMoyenne_recalcule_la_moyenne()
    {
        using (SqlCeConnection c = new SqlCeConnection(connexion_bdd.ConnexionString))
        {
            c.Open();
            int joueur = Convert.ToInt32(Scalaire(c, "SELECT MIN(joueur_id) FROM DYN_joueur"));
            // 25 attributes at 12 and one at 13: 313 / 26 = 12.038, stored as 12.04.
            new SqlCeCommand("UPDATE DYN_joueur SET moyenne=0, attribut_experience=13, attribut_cache_regularite=12, attribut_influence=12,"
                + " attribut_placement=12, attribut_sang_froid=12, attribut_collectif=12, attribut_explosivite=12, attribut_acc=12,"
                + " attribut_puissance=12, attribut_detente=12, attribut_endurance=12, attribut_vitesse=12, attribut_contre=12,"
                + " attribut_rebond_def=12, attribut_rebond_off=12, attribut_interception=12, attribut_defense_ext=12,"
                + " attribut_defense_int=12, attribut_creation_shoot=12, attribut_tir_interieur=12, attribut_penetration=12,"
                + " attribut_passe=12, attribut_dribble=12, attribut_3_points=12, attribut_2_ponts=12, attribut_lancer_franc=12"
                + " WHERE joueur_id=" + joueur, c).ExecuteNonQuery();
            calculs.VerifierMoyenne(c);
            // Compared to 6 decimal places, so the stored value must be rounded to 12.04, not kept
            // as 12.038.
            Assert.Equal(12.04, Convert.ToDouble(Scalaire(c, "SELECT moyenne FROM DYN_joueur WHERE joueur_id=" + joueur)), 6);
        }
    }
}

public class CouleursEtRaccourci
{
    [Fact]
    public void Couleurlogo_recolore_les_pixels_sombres_et_gris()
    {
        string source = Path.GetTempFileName(), fin = Path.GetTempFileName();
        using (Bitmap logo = new Bitmap(3, 1))
        {
            logo.SetPixel(0, 0, Color.FromArgb(10, 10, 10));
            logo.SetPixel(1, 0, Color.FromArgb(115, 115, 115));
            logo.SetPixel(2, 0, Color.FromArgb(200, 200, 200));
            logo.Save(source, ImageFormat.Png);
        }
        // The first colour replaces the dark pixel and the second the mid-grey one, while the
        // light pixel of 200 keeps its colour; the result is written to the second path.
        new couleurlogo(source, fin, Color.Red, Color.Blue, Color.Black, Color.Black, ImageFormat.Png);
        using (Bitmap resultat = new Bitmap(fin))
        {
            Assert.Equal(Color.Red.ToArgb(), resultat.GetPixel(0, 0).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), resultat.GetPixel(1, 0).ToArgb());
            Assert.Equal(Color.FromArgb(200, 200, 200).ToArgb(), resultat.GetPixel(2, 0).ToArgb());
        }
        File.Delete(source);
        File.Delete(fin);
    }

    [Fact]
    public void Form2_valider_met_Tag_a_1()
    {
        Form2 f = new Form2();
        f.Show();
        Assert.Equal("Nom du raccourci", f.Text);
        ((Button)f.Controls["button1"]).PerformClick();
        // Tag is an object, so this compares it with a boxed int 1, not with the string "1".
        Assert.Equal(1, f.textBox1.Tag);
        Assert.True(f.IsDisposed);
    }
}
