/*
 * Drives the calendar and league-news screens through the in-game window, after the constructor
 * validates a new career. Each test writes rows straight into the database and opens a screen by
 * clicking its button. It then reads grids and labels and uses Cliquer to call protected handlers
 * as a user's click would.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using FENSARA;
using Xunit;

// The team calendar and the league news, opened from the in-game window's entries after a new career.
public class EcransTests : JeuTestBase
{
    public EcransTests()
    {
        Valider("Dupont", 1, 1, 1970);
    }

    void Ouvrir(string entree)
    {
        // Single throws if no button in the whole window tree carries that text, or if more than
        // one does.
        Tous(fenetre).OfType<Button>().Single(b => b.Text == entree).PerformClick();
    }

    [Fact]
    public void LeCalendrierMontreLesMatchsLeJourLEquipeEtLesStatistiques()
    {
        int moi = frmSaisiesBoutons.equipe_id;
        Scalaire("INSERT INTO DYN_calendrier (match_id, date, equipe_home, equipe_away, competition_id, pays_id) VALUES (1, '2010-06-30 20:00:00', " + moi + ", 1, 1, 1)");
        Scalaire("INSERT INTO DYN_calendrier (match_id, date, equipe_home, equipe_away, competition_id, pays_id) VALUES (2, '2010-07-10 20:00:00', 2, " + moi + ", 1, 1)");
        Scalaire("INSERT INTO DYN_resultat (id_match, home_score, away_score) VALUES (1, 81, 75)");
        Scalaire("INSERT INTO DYN_stat (match_id, joueur_id, equipe_id, points) VALUES (1, 1, 1, 23)");

        Ouvrir("Calendrier");
        calendrier_equipe c = Trouver<calendrier_equipe>();
        DataGridView grille = Tous(c).OfType<DataGridView>().Single();
        // Column 1 shows the score of the played match, and "00 - 00" for the match that has no
        // result row.
        Assert.Equal(new[] { "81 - 75", "00 - 00" }, grille.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value));

        c.calendrier_eq.SelectDate(new DateTime(2010, 7, 10));
        // The team names are the labels with a hand cursor; their Tags hold the home team id, then
        // the away team id, of the selected day's match.
        Label[] noms = Tous(c).OfType<Label>().Where(l => l.Cursor == Cursors.Hand).ToArray();
        Assert.Equal(new[] { 2, moi }, noms.Select(l => Convert.ToInt32(l.Tag)));

        Cliquer(noms[0], "OnClick", EventArgs.Empty);
        // Trouver returns the first calendrier_equipe in the tree, expected here to be team 2's.
        // Its rows are tagged with match ids, and only match 2 involves team 2.
        calendrier_equipe autre = Trouver<calendrier_equipe>();
        Assert.Equal(new[] { 2 }, Tous(autre).OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>().Select(r => (int)r.Tag));

        Ouvrir("Calendrier");
        // Cell (1, 0) is the score of match 1; its stats are expected in the first DataGridView
        // found, one row per stat line.
        Cliquer(Tous(Trouver<calendrier_equipe>()).OfType<DataGridView>().Single(), "OnCellContentClick", new DataGridViewCellEventArgs(1, 0));
        Assert.Empty(boites);
        DataGridView stats = Trouver<DataGridView>();
        Assert.Equal(1, stats.Rows.Count);
        Assert.Equal(23, stats.Rows[0].Cells["points"].Value);
    }

    [Fact]
    public void LesNouvellesSontListeesDeLaPlusRecenteEtFiltrees()
    {
        Scalaire("INSERT INTO DYN_info_ligue (ligue_id, type, date, info1, info2) VALUES (1, 8, '2010-07-01 00:00:00', 1, 1)");
        Scalaire("INSERT INTO DYN_info_ligue (ligue_id, type, date, info1, info2, info3) VALUES (1, 6, '2010-07-02 00:00:00', 2, 3, 1)");

        Ouvrir("Infos de la ligue");
        info_ligue n = Trouver<info_ligue>();
        // Rows are tagged 2 then 1: the 2 July item comes before the 1 July one.
        Assert.Equal(new[] { 2, 1 }, n.auteur_sujet.Rows.Cast<DataGridViewRow>().Select(r => (int)r.Tag));
        // Clicking the second row, the type 8 item, shows its subject and puts that row's first
        // cell text in the message link.
        Cliquer(n.auteur_sujet, "OnCellClick", new DataGridViewCellEventArgs(0, 1));
        Assert.Equal(frmSaisiesBoutons.SujetsInfos[8], n.label_sujet.Text);
        Assert.Equal((string)n.auteur_sujet.Rows[1].Cells[0].Value, n.linkLabel_message.Text);

        // Injuries (types 8 and 9) unticked: only the rumour is left.
        Tous(n).OfType<CheckBox>().Single(b => b.Text == frmSaisiesBoutons.RM.GetString("INFO_LIGUE_BLESSURE")).Checked = false;
        Assert.Equal(new[] { 2 }, n.auteur_sujet.Rows.Cast<DataGridViewRow>().Select(r => (int)r.Tag));
        Assert.Empty(boites);
    }

    [Fact]
    public void UneSelectionSansNouvelleLeDit()
    {
        Ouvrir("Infos de la ligue");
        info_ligue n = Trouver<info_ligue>();
        Assert.Equal(0, n.auteur_sujet.Rows.Count);
        Assert.Equal(frmSaisiesBoutons.RM.GetString("INFO_LIGUE_ERREUR"), n.linkLabel_message.Text);
    }
}
