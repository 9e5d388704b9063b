/*
 * Drives the training planner without showing a form: it reads private controls through reflection
 * and raises their Click through OnClick. Ouvrir sets the team and the day before the screen is
 * built. Each test then picks slots and list entries, and checks the rows written to
 * DYN_equipe_train and DYN_equipe_session and what the slot panels show. panel2 writes heure 2 and
 * panel3 writes heure 3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlServerCe;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FENSARA;
using Xunit;

// The training planner, driven as a user does: click a slot, choose in the lists.
public class EntrainementTests : TestBase
{
    static T Champ<T>(entrainement ecran, string nom)
    {
        // GetField returns null for an unknown name, and GetValue then throws, so a renamed
        // control makes the test fail here.
        return (T)typeof(entrainement).GetField(nom, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ecran);
    }

    static void Cliquer(Control c)
    {
        // OnClick raises Click the way a user's click does, with no form shown.
        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
    }

    /// <summary>
    /// Only direct children are read; text inside nested controls is not collected.
    /// </summary>
    static List<string> Textes(Control panel)
    {
        List<string> t = new List<string>();
        foreach (Control c in panel.Controls)
            t.Add(c.Text);
        return t;
    }

    static List<string> Icones(Control panel)
    {
        return panel.Controls.OfType<PictureBox>().Select(p => p.ImageLocation).ToList();
    }

    // How many times a click on the control runs its handlers.
    static int Abonnes(Control c)
    {
        // Reads the static key WinForms uses for Click, then the control's event list, and counts
        // the delegates combined under that key.
        object cle = typeof(Control).GetField("ClickEvent", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        EventHandlerList liste = (EventHandlerList)typeof(Component).GetProperty("Events", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(c, null);
        Delegate abonnes = liste[cle];
        return abonnes == null ? 0 : abonnes.GetInvocationList().Length;
    }

    static object Scalaire(string sql)
    {
        using (SqlCeConnection c = new SqlCeConnection(connexion_bdd.ConnexionString))
        {
            c.Open();
            return new SqlCeCommand(sql, c).ExecuteScalar();
        }
    }

    // The user's team is the first one with players; the shown day is the day after aujourdhui.
    static entrainement Ouvrir(out string creneau)
    {
        frmSaisiesBoutons.equipe_id = Convert.ToInt32(Scalaire("SELECT MIN(team_id) FROM DYN_joueur WHERE team_id>0"));
        frmSaisiesBoutons.aujourdhui = new DateTime(2009, 9, 1, 1, 0, 0);
        entrainement ecran = new entrainement();
        // Filter for 2 September 2009, appended to the queries on DYN_equipe_train.
        creneau = " AND quand_jour=2 AND quand_mois=9 AND quand_annee=2009";
        return ecran;
    }

    static string Texte(string cle)
    {
        return frmSaisiesBoutons.RM.GetString(cle);
    }

    [Fact]
    public void Seance_collective_planifiee_puis_annulee()
    {
        string creneau;
        entrainement ecran = Ouvrir(out creneau);
        Panel panel3 = Champ<Panel>(ecran, "panel3");
        Cliquer(panel3);
        // The stored row keeps the list positions: COLLECTIF becomes type 0, ENDURANCE becomes
        // autre 1 and TRES_INTENSE becomes autre2 2.
        Champ<ComboBox>(ecran, "comboBox4").SelectedIndex = 1;   // COLLECTIF
        Champ<ComboBox>(ecran, "comboBox2").SelectedIndex = 0;   // PHYSIQUE
        Champ<ComboBox>(ecran, "comboBox3").SelectedIndex = 1;   // ENDURANCE
        Champ<ComboBox>(ecran, "comboBox5").SelectedIndex = 2;   // TRES_INTENSE

        string ligne = " FROM DYN_equipe_train WHERE equipe_id=" + frmSaisiesBoutons.equipe_id + " AND heure=3" + creneau;
        Assert.Equal(1, Convert.ToInt32(Scalaire("SELECT COUNT(*)" + ligne)));
        Assert.Equal(0, Convert.ToInt32(Scalaire("SELECT type" + ligne)));
        Assert.Equal(1, Convert.ToInt32(Scalaire("SELECT autre" + ligne)));
        Assert.Equal(2, Convert.ToInt32(Scalaire("SELECT autre2" + ligne)));
        // Assert.Subset takes the superset first, so the slot's hour and the three chosen labels
        // must all be among the panel's texts.
        Assert.Subset(new HashSet<string>(Textes(panel3)), new HashSet<string> { "14H - 15H", Texte("ENTRAINEMENT_PHYSIQUE"), Texte("ENTRAINEMENT_ENDURANCE"), Texte("ENTRAINEMENT_TRES_INTENSE") });

        Cliquer(panel3);
        // Choosing AUCUN deletes the slot's row, and the panel then shows rest.
        Champ<ComboBox>(ecran, "comboBox4").SelectedIndex = 2;   // AUCUN
        Assert.Equal(0, Convert.ToInt32(Scalaire("SELECT COUNT(*)" + ligne)));
        Assert.Contains(Texte("ENTRAINEMENT_REPOS"), Textes(panel3));
    }

    [Fact]
    public void Seance_individuelle_par_joueur()
    {
        string creneau;
        entrainement ecran = Ouvrir(out creneau);
        Panel panel2 = Champ<Panel>(ecran, "panel2");
        Cliquer(panel2);
        Champ<ComboBox>(ecran, "comboBox4").SelectedIndex = 0;   // INDIVIDUEL
        GlacialComponents.Controls.GlacialList liste = Champ<GlacialComponents.Controls.GlacialList>(ecran, "glacialList1");
        Assert.Equal(Convert.ToInt32(Scalaire("SELECT COUNT(*) FROM DYN_joueur WHERE team_id=" + frmSaisiesBoutons.equipe_id)), liste.Items.Count);
        ComboBox exercice = (ComboBox)liste.Items[0].SubItems[1].Control;
        exercice.SelectedIndex = 6;                              // 3PTS
        ((ComboBox)liste.Items[0].SubItems[2].Control).SelectedIndex = 1;   // INTENSE

        // Each exercise list is tagged with its player's id, which is used to find the session
        // row.
        int joueur = Convert.ToInt32(exercice.Tag);
        string seance = " FROM DYN_equipe_session WHERE joueur_id=" + joueur + " AND heure=2 AND date_jour=2 AND date_mois=9 AND date_annee=2009";
        Assert.Equal(6, Convert.ToInt32(Scalaire("SELECT type" + seance)));
        Assert.Equal(1, Convert.ToInt32(Scalaire("SELECT intensite" + seance)));
        string ligne = " FROM DYN_equipe_train WHERE equipe_id=" + frmSaisiesBoutons.equipe_id + " AND heure=2" + creneau;
        // The slot row gets type 3, and its autre holds the id of the session row, which links the
        // two tables.
        Assert.Equal(3, Convert.ToInt32(Scalaire("SELECT type" + ligne)));
        Assert.Equal(Convert.ToInt32(Scalaire("SELECT session_id" + seance)), Convert.ToInt32(Scalaire("SELECT autre" + ligne)));
        Assert.Contains(Texte("ENTRAINEMENT_INDIV"), Textes(panel2));
    }

    // The evening slots of the team's match day show the match; the days before and after do
    // not, and there a click opens the slot, once.
    [Fact]
    public void Jour_de_match_bloque_les_creneaux_du_soir()
    {
        string creneau;
        entrainement ecran = Ouvrir(out creneau);
        using (SqlCeConnection c = new SqlCeConnection(connexion_bdd.ConnexionString))
        {
            c.Open();
            SqlCeCommand cmd = new SqlCeCommand("INSERT INTO DYN_calendrier (date, equipe_home, equipe_away) VALUES (@date, @equipe, 0)", c);
            cmd.Parameters.AddWithValue("@date", new DateTime(2009, 9, 3, 20, 0, 0));
            cmd.Parameters.AddWithValue("@equipe", frmSaisiesBoutons.equipe_id);
            cmd.ExecuteNonQuery();
        }
        ComboBox jours = Champ<ComboBox>(ecran, "comboBox1");
        // Index 0 is 2 September and index 1 is the match day, 3 September; the evening slot
        // panel7 shows the match only on the match day.
        jours.SelectedIndex = 1;
        Assert.Contains(Texte("ENTRAINEMENT_MATCH"), Textes(Champ<Panel>(ecran, "panel7")));
        jours.SelectedIndex = 0;
        Assert.DoesNotContain(Texte("ENTRAINEMENT_MATCH"), Textes(Champ<Panel>(ecran, "panel7")));
        jours.SelectedIndex = 2;
        Panel panel7 = Champ<Panel>(ecran, "panel7");
        // After moving between days, panel7 carries exactly one Click handler, so changing day
        // does not stack handlers.
        Assert.Equal(1, Abonnes(panel7));
        Cliquer(Champ<Panel>(ecran, "panel1"));
        Cliquer(panel7);
        // Clicking panel1 and then panel7 leaves the static Creneau at 7, the last slot clicked.
        Assert.Equal(7, entrainement.Creneau);
    }

    // Each slot shows its icon: the rest icon, or the one of the planned session's type.
    [Fact]
    public void Creneaux_montrent_leur_icone()
    {
        string creneau;
        entrainement ecran = Ouvrir(out creneau);
        Scalaire("INSERT INTO DYN_equipe_train (equipe_id, type, quand_jour, quand_mois, quand_annee, autre, heure, autre2) VALUES (" + frmSaisiesBoutons.equipe_id + ", 0, 2, 9, 2009, 1, 3, 2)");
        ComboBox jours = Champ<ComboBox>(ecran, "comboBox1");
        // Moving to another day and back reloads the shown day, which picks up the row inserted
        // after the screen was built.
        jours.SelectedIndex = 1; jours.SelectedIndex = 0;
        // panel1 has no session and shows the rest icon 100; panel3 shows the icon named after
        // session type 0.
        Assert.Equal(new List<string> { "images/decor/icones/100.bmp" }, Icones(Champ<Panel>(ecran, "panel1")));
        Assert.Equal(new List<string> { "images/decor/icones/0.bmp" }, Icones(Champ<Panel>(ecran, "panel3")));
    }
}
