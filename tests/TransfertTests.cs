using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using FENSARA;
using Xunit;

// The transfer screens on the seed, opened from the in-game window of a career with team 1 (Paris) on 1 July 2010:
// the overview, the player's card and the contract offer form. Every message box is answered and kept in boites.
public class TransfertTests : JeuTestBase
{
    public TransfertTests()
    {
        Carriere(1);
    }

    // An offer of the team to the player, from 2 July 2010 to 1 July 2012, in the state accepte.
    static void Offre(int joueur, int equipe, int accepte)
    {
        Nombre("INSERT INTO DYN_contrat (id_joueur, id_equipe, duree, debut_jour, debut_mois, debut_annee, fin_jour, fin_mois, fin_annee, salaire, accepte) VALUES ("
            + joueur + ", " + equipe + ", 24, 2, 7, 2010, 1, 7, 2012, 5000, " + accepte + ")");
    }

    static string Texte(string cle)
    {
        return frmSaisiesBoutons.RM.GetString(cle);
    }

    // The overview, from the window's transfers entry.
    page_transfert Ouvrir()
    {
        Tous(fenetre).OfType<Button>().Single(b => b.Text == "Transferts").PerformClick();
        return Tous(fenetre).OfType<page_transfert>().Single();
    }

    // A row clicked in one of the overview's lists, then the item of the menu it opens: the player's card.
    transfert Fiche(page_transfert ecran, string grille, int ligne)
    {
        DataGridView dgv = Champ<DataGridView>(ecran, grille);
        typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dgv, new object[] { new DataGridViewCellEventArgs(0, ligne) });
        ecran.contextMenuStrip1.Items[0].PerformClick();
        ecran.contextMenuStrip1.Close();
        return Tous(fenetre).OfType<transfert>().Single();
    }

    // The offer form filled (24 months, 4000 a month and as much for each bonus), then sent.
    internal static void Envoyer(Envoyer_contrat formulaire)
    {
        Champ<ComboBox>(formulaire, "duree").SelectedIndex = 1;
        Champ<ComboBox>(formulaire, "statut").SelectedIndex = 3;
        Champ<ComboBox>(formulaire, "responsabilite").SelectedIndex = 1;
        Champ<ComboBox>(formulaire, "promesse").SelectedIndex = 2;
        foreach (string nom in new[] { "salaire", "prime", "victoire_championnat", "victoire_coupe", "clause_liberatoire", "augmentation_annuelle" })
            Champ<TextBox>(formulaire, nom).Text = "4000";
        Champ<Button>(formulaire, "envoyer").PerformClick();
    }

    static string[] Lignes(page_transfert ecran, string grille)
    {
        return Champ<DataGridView>(ecran, grille).Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value).ToArray();
    }

    // My pending offer (free agent 124), a signed move to my team (125), an offer refused (126) and one of
    // another team for my player 3: each in its grid, with the player's flag.
    [Fact]
    public void Vue_d_ensemble_des_offres_et_mouvements()
    {
        Offre(124, 1, 0);
        Offre(125, 1, 1);
        Offre(126, 1, 2);
        Offre(3, 2, 3);
        Offre(127, 2, 0);
        page_transfert ecran = Ouvrir();
        Assert.Equal(new[] { "Lambert Julien" }, Lignes(ecran, "dataGridView1"));
        Assert.Equal(new[] { "Leroy Laurent" }, Lignes(ecran, "dataGridView2"));
        Assert.Equal(2, Lignes(ecran, "dataGridView3").Length);
        Assert.NotNull(Champ<DataGridView>(ecran, "dataGridView1").Rows[0].Cells[3].Value);
        Assert.Empty(boites);
    }

    // A free agent's card from the overview: his details, average in its colour (note 10 of couleur.xml),
    // free-agent situation and the offer form; the form sends the offer of my team (accepte 0) and plans
    // his answer 7 days later.
    [Fact]
    public void Agent_libre_recoit_une_offre()
    {
        Offre(124, 1, 0);
        transfert fiche = Fiche(Ouvrir(), "dataGridView1", 0);
        Assert.Equal(124, frmSaisiesBoutons.Joueuri);
        List<string> textes = Tous(fiche).Select(c => c.Text).ToList();
        Assert.Contains("Lambert", textes);
        Assert.Contains(Texte("TRANSFERT_AGENT_LIBRE"), textes);
        Assert.Contains(Tous(fiche), c => c.Text == "10" && c.ForeColor == Color.FromArgb(0x64, 0x50, 0x00));
        Envoyer_contrat formulaire = fiche.EnvoyerContrat;
        Assert.NotNull(formulaire);

        Envoyer(formulaire);

        Assert.Empty(boites);
        Assert.Equal(2, Nombre("SELECT COUNT(*) FROM DYN_contrat WHERE id_joueur=124 AND id_equipe=1 AND accepte=0"));
        Assert.Equal(1, Nombre("SELECT COUNT(*) FROM DYN_contrat WHERE id_joueur=124 AND duree=24 AND salaire=4000 AND statut=3 AND debut_jour=2 AND debut_mois=7 AND fin_jour=1 AND fin_mois=7 AND fin_annee=2012"));
        Assert.Equal(1, Nombre("SELECT COUNT(*) FROM DYN_evenement WHERE fonction='Choisir_contrat' AND arg_id=124 AND date_jour=8 AND date_mois=7 AND date_annee=2010"));
        Assert.True(fiche.checkBox2.Checked);
    }

    // Beside the free agents, the second tab lists my player 3, whose contract ends within three months, with his team;
    // not the players whose contract ends later.
    [Fact]
    public void Un_contrat_qui_finit_dans_les_trois_mois_est_disponible()
    {
        Nombre("UPDATE DYN_contrat SET fin_jour=30, fin_mois=9, fin_annee=2010 WHERE id_joueur=3");
        Ouvrir();
        DataGridView liste = Tous(fenetre).OfType<DataGridView>().Single(g => g.Name == "joueurs_disponibles");
        Assert.Equal(Nombre("SELECT COUNT(*) FROM DYN_joueur WHERE team_id=0") + 1, liste.Rows.Count);
        Assert.Contains(liste.Rows.Cast<DataGridViewRow>(), r => (int)r.Tag == 3 && (string)r.Cells[1].Value == "Paris");
    }

    // An offer with a term left empty is refused with a message; nothing is written.
    [Fact]
    public void Offre_incomplete_refusee()
    {
        Offre(124, 1, 0);
        transfert fiche = Fiche(Ouvrir(), "dataGridView1", 0);
        Champ<ComboBox>(fiche.EnvoyerContrat, "duree").SelectedIndex = 0;
        Champ<Button>(fiche.EnvoyerContrat, "envoyer").PerformClick();
        Assert.Single(boites);
        Assert.Equal(1, Nombre("SELECT COUNT(*) FROM DYN_contrat WHERE id_joueur=124"));
        Assert.Equal(0, Nombre("SELECT COUNT(*) FROM DYN_evenement WHERE fonction='Choisir_contrat'"));
        Assert.False(fiche.checkBox2.Checked);
    }

    // My player 3, under contract until 30 June 2012 and wanted by team 2: his card says so, with no form.
    [Fact]
    public void Joueur_sous_contrat_sans_formulaire()
    {
        Offre(3, 2, 3);
        transfert fiche = Fiche(Ouvrir(), "dataGridView3", 0);
        Assert.Equal(3, frmSaisiesBoutons.Joueuri);
        Assert.Equal(2, fiche.TypeContrat);
        Assert.Null(fiche.EnvoyerContrat);
        Assert.Contains(Tous(fiche), c => c.Text.StartsWith(Texte("TRANSFERT_SOUS_CONTRAT")));
        Assert.Empty(boites);
    }

    [DllImport("libc")]
    static extern int readlink(string chemin, byte[] cible, int taille);

    // The process's file descriptors open on the game's database.
    static int Ouverts()
    {
        string fichier = connexion_bdd.ConnexionString.Substring("Data Source=".Length);
        byte[] cible = new byte[4096];
        return Directory.GetFiles("/proc/self/fd").Count(f => Encoding.UTF8.GetString(cible, 0, Math.Max(0, readlink(f, cible, cible.Length))) == fichier);
    }

    // The card closes the connection it loads the player with: the database is no more open after it than before.
    [Fact]
    public void La_fiche_ferme_sa_connexion()
    {
        Offre(124, 1, 0);
        page_transfert ecran = Ouvrir();
        int ouverts = Ouverts();
        Fiche(ecran, "dataGridView1", 0);
        Assert.Equal(ouverts, Ouverts());
    }

    // A free agent who signed with my team: his card says with whom and from when, below the heading, and offers no form.
    [Fact]
    public void Agent_libre_deja_signe()
    {
        Offre(125, 1, 1);
        transfert fiche = Fiche(Ouvrir(), "dataGridView2", 0);
        Assert.Null(fiche.EnvoyerContrat);
        Control signe = Tous(fiche).Single(c => c.Text.StartsWith(Texte("ERREUR_CONTRAT_SIGNE")));
        Assert.Contains("Paris", signe.Text);
        Assert.True(signe.Top >= 30);
        Assert.Empty(boites);
    }
}

// From a new career, the Transferts entry's second tab lists the free agents of the seed; a click opens one's card, whose
// form sends the offer, and the next-day button settles it on its answer day: he signs and joins the team, or refuses.
public class TransfertDepuisUneNouvelleCarriere : JeuTestBase
{
    [Fact]
    public void Un_agent_libre_de_la_liste_recoit_une_offre_reglee_par_le_jour_suivant()
    {
        Valider("Dupont", 1, 1, 1970);
        Tous(fenetre).OfType<Button>().Single(b => b.Text == "Transferts").PerformClick();
        DataGridView liste = (DataGridView)Nomme("joueurs_disponibles");
        Assert.Equal(Nombre("SELECT COUNT(*) FROM DYN_joueur WHERE team_id=0"), liste.Rows.Count);
        Assert.Equal(frmSaisiesBoutons.RM.GetString("TRANSFERT_AGENT_LIBRE"), liste.Rows[0].Cells[1].Value);

        Cliquer(liste, "OnCellClick", new DataGridViewCellEventArgs(0, 0));
        int joueur = frmSaisiesBoutons.Joueuri;
        Assert.Equal(0, Nombre("SELECT team_id FROM DYN_joueur WHERE joueur_id=" + joueur));
        transfert fiche = Tous(fenetre).OfType<transfert>().Single();
        TransfertTests.Envoyer(fiche.EnvoyerContrat);
        Assert.Equal(1, Nombre("SELECT COUNT(*) FROM DYN_contrat WHERE accepte=0 AND id_joueur=" + joueur + " AND id_equipe=" + frmSaisiesBoutons.equipe_id));

        for (int i = 0; i < 9; i++)
            JourSuivant();
        Assert.Equal(0, Nombre("SELECT COUNT(*) FROM DYN_contrat WHERE accepte=0 AND id_joueur=" + joueur));
        int signe = Nombre("SELECT COUNT(*) FROM DYN_messages WHERE type=50 AND info_comple=" + joueur);
        Assert.Equal(1, signe + Nombre("SELECT COUNT(*) FROM DYN_messages WHERE type=51 AND info_comple=" + joueur));
        Assert.Equal(signe == 1, Nombre("SELECT team_id FROM DYN_joueur WHERE joueur_id=" + joueur) == frmSaisiesBoutons.equipe_id);
        Assert.Empty(boites);
    }
}
