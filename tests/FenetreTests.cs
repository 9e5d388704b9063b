/*
 * Drives the game's window through xUnit facts built on helpers inherited from JeuTestBase. Each
 * fact either fills the new-career form with Valider or clicks controls by name, then checks the
 * controls and the DYN_ tables with SQL counts. The success fact changes rows before validating,
 * so its counts show what the setup recomputes. The failure facts all expect the same outcome: the
 * same form stays shown, the window stays enabled and no user coach row is written, so the form
 * can be used again.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FENSARA;
using Xunit;

// The new career, the in-game window and the messages, through the window as Program makes it.
public class FenetreTests : JeuTestBase
{
    [Fact]
    public void LeJeuSOuvreSurLEcranDeNouvelleCarriere()
    {
        // At start the form sits inside panel_centre, proposes team 6 and country 1, and lists one
        // combo entry per DYN_pays row.
        choisir_equipe c = Trouver<choisir_equipe>();
        Assert.Same(Nomme("panel_centre"), c.Parent);
        Assert.True(c.Visible);
        Assert.Equal(6, Convert.ToInt32(c.id_equip.Text));
        Assert.Equal(1, c.PaysId);
        Assert.Equal(Nombre("SELECT COUNT(*) FROM DYN_pays"), c.comboBox1.Items.Count);
        // The day-advance button stays hidden until a career has started.
        Assert.False(Nomme("jour_suivant").Visible);
    }

    [Fact]
    public void UnFormulaireRempliDemarreUneCarriere()
    {
        // Zeroing every age, value and average, and setting every team's type_jeu to -1, lets the
        // asserts below prove that the setup recomputes them for all players and for every team
        // but the user's.
        Scalaire("UPDATE DYN_joueur SET age=0, joueur_valeur=0, moyenne=0");
        Scalaire("UPDATE DYN_equipe SET type_jeu=-1");
        choisir_equipe c = Valider("Dupont", 29, 2, 1988);
        int id = Convert.ToInt32(c.id_equip.Text);

        Assert.Empty(boites);
        // The user coach must land on the chosen team with the nationality taken from Corres[0],
        // and no computer coach may remain on that team.
        Assert.Equal(id, Nombre("SELECT equipe_id FROM DYN_coach WHERE attribut_controle_user=1 AND nom='Dupont' AND jour_naissance=29 AND nationalite_id=" + choisir_equipe.Corres[0]));
        Assert.Equal(0, Nombre("SELECT COUNT(*) FROM DYN_coach WHERE equipe_id=" + id + " AND attribut_controle_user=0"));
        // Only the chosen country's leagues are marked as played, so the count of joue=1 rows must
        // equal that country's league count.
        Assert.Equal(Nombre("SELECT COUNT(*) FROM DYN_championnat WHERE championnat_pays=" + c.PaysId), Nombre("SELECT COUNT(*) FROM DYN_championnat WHERE joue=1"));
        Assert.Equal(0, Nombre("SELECT COUNT(*) FROM DYN_joueur WHERE age<=0 OR joueur_valeur<=0 OR moyenne<=0"));
        Assert.Equal(27, Nombre("SELECT age FROM DYN_joueur WHERE joueur_id=1"));
        Assert.Equal(0, Nombre("SELECT COUNT(*) FROM DYN_equipe WHERE type_jeu=-1 AND id_equipe!=" + id));
        // The unread message must be the welcome, whose subject comes from the WELCOME_SUJET
        // resource.
        Assert.Equal(frmSaisiesBoutons.RM.GetString("WELCOME_SUJET"), Scalaire("SELECT sujet FROM DYN_messages WHERE lu=0"));
        // The user's team needs one row per system, and every player needs a form row.
        Assert.Equal(Nombre("SELECT COUNT(*) FROM DYN_systemes"), Nombre("SELECT COUNT(*) FROM DYN_equipes_systemes WHERE id_equipe=" + id));
        Assert.Equal(Nombre("SELECT COUNT(*) FROM DYN_joueur"), Nombre("SELECT COUNT(*) FROM DYN_joueur_forme"));

        // After setup the shared static state holds the team and the start of 1 July 2010 at
        // 01:00. The form is closed and the unread badge reads 1.
        Assert.Equal(id, frmSaisiesBoutons.equipe_id);
        Assert.Equal(new DateTime(2010, 7, 1, 1, 0, 0), frmSaisiesBoutons.aujourdhui);
        Assert.Null(Trouver<choisir_equipe>());
        Assert.True(Nomme("jour_suivant").Visible);
        Assert.Equal("1", Nomme("Non_lu").Controls[0].Text);
        Assert.True(Tous(fenetre).OfType<Button>().Single(b => b.Text == "Messagerie").Enabled);
    }

    [Fact]
    public void UnChampVideRemontreLeFormulaireAvecSesLibelles()
    {
        // An empty name is refused without a dialog, and the form is shown again at (0, 25) with
        // its labels reloaded from resources.
        choisir_equipe c = Valider("", 1, 1, 1970);

        Assert.Empty(boites);
        Assert.True(fenetre.Enabled);
        Assert.Same(c, Trouver<choisir_equipe>());
        Assert.Equal(new System.Drawing.Point(0, 25), c.Location);
        Assert.Equal(frmSaisiesBoutons.RM.GetString("NOM_NEW_COACH"), c.nom_new_coach.Text);
        Assert.Equal(frmSaisiesBoutons.RM.GetString("NATIONALITE_NEW_COACH"), c.nationalite_new_coach.Text);
        Assert.Equal(0, Nombre("SELECT COUNT(*) FROM DYN_coach WHERE attribut_controle_user=1"));
    }

    [Fact]
    public void LeMessageDeBienvenueSOuvreDuBadgeEtEstLu()
    {
        Valider("Dupont", 1, 1, 1970);
        // Clicking the badge opens the messaging view. Clicking cell (1, 0) opens the welcome,
        // marks it read and drops the badge to 0.
        Cliquer(Nomme("Non_lu").Controls[0], "OnClick", EventArgs.Empty);
        messagerie m = Trouver<messagerie>();
        Assert.Equal(1, m.auteur_sujet.Rows.Count);
        Cliquer(m.auteur_sujet, "OnCellClick", new DataGridViewCellEventArgs(1, 0));

        Assert.Empty(boites);
        Assert.Equal(frmSaisiesBoutons.RM.GetString("WELCOME_SUJET"), m.label_sujet.Text);
        Assert.Equal(frmSaisiesBoutons.RM.GetString("TITRE_DIRIGEANT"), m.label_auteur.Text);
        Assert.Equal(0, Nombre("SELECT COUNT(*) FROM DYN_messages WHERE lu=0"));
        Assert.Equal("0", Nomme("Non_lu").Controls[0].Text);
    }

    // Only 30-day months and February are checked; 29 February only in a year that divides by 4.
    [Fact]
    public void UneDateDeNaissanceImpossibleEstRefusee()
    {
        foreach (int[] date in new[] { new[] { 31, 4, 1970 }, new[] { 29, 2, 1989 } })
        {
            // Clearing boites on each pass makes Assert.Single count only that attempt's dialog.
            boites.Clear();
            choisir_equipe c = Valider("Dupont", date[0], date[1], date[2]);

            Assert.Single(boites);
            Assert.Equal(0, Nombre("SELECT COUNT(*) FROM DYN_coach WHERE attribut_controle_user=1"));
            Assert.True(fenetre.Enabled);
            Assert.Same(c, Trouver<choisir_equipe>());
        }
    }

    // No team (id 0, or no id at all): nothing is set up and the form can be used again.
    [Fact]
    public void SansEquipeLeFormulaireResteUtilisable()
    {
        foreach (string id in new[] { "0", "" })
        {
            // The form is looked up again on each pass, since it must still be the one shown.
            Trouver<choisir_equipe>().id_equip.Text = id;
            choisir_equipe c = Valider("Dupont", 1, 1, 1970);

            Assert.True(fenetre.Enabled);
            Assert.Same(c, Trouver<choisir_equipe>());
            // An empty DYN_joueur_forme table shows that the team setup never ran.
            Assert.Equal(0, Nombre("SELECT COUNT(*) FROM DYN_joueur_forme"));
        }
    }

    // A database step of the team setup fails (here a player row without a birth year): the error is shown and the
    // form can be used again.
    [Fact]
    public void UneErreurDeBaseRendLeFormulaireUtilisable()
    {
        // A NULL birth year makes a setup step fail, and the single dialog's text must start with
        // "888".
        Scalaire("UPDATE DYN_joueur SET annee_naissance=NULL WHERE joueur_id=1");
        choisir_equipe c = Valider("Dupont", 1, 1, 1970);

        Assert.StartsWith("888", Assert.Single(boites));
        Assert.True(fenetre.Enabled);
        Assert.Same(c, Trouver<choisir_equipe>());
    }

    // The check connects to the FTP server it is given (here one on this machine), not to an outside host.
    [Fact]
    public void LaConnexionSeVerifieSurLeServeurDonne()
    {
        // Port 0 lets the system choose a free port, and the address is built from the port
        // actually bound.
        System.Net.Sockets.TcpListener serveur = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        serveur.Start();
        string adresse = "127.0.0.1:" + ((System.Net.IPEndPoint)serveur.LocalEndpoint).Port;
        Assert.True(connexion_serveur.VerifierConnexion("", adresse, ""));
        serveur.Stop();

        // Once the listener has stopped, the same address must fail and show exactly one dialog.
        Assert.False(connexion_serveur.VerifierConnexion("", adresse, ""));
        Assert.StartsWith("Probleme pour se connecter au serveur !", Assert.Single(boites));
    }

    // Lyon's ten contracts (two guards) began on 15 August 2009, before the career's start on 1 July 2010: a team of
    // five or more with two guards and a Flex coach plays type 7.
    [Fact]
    public void LesContratsCommencesLAnDernierComptentDansLeTypeDeJeu()
    {
        // Team 2's coach gets type_jeu 0 and its contracts get 2009 start dates, which sets up the
        // case described above.
        Scalaire("UPDATE DYN_coach SET type_jeu=0 WHERE equipe_id=2");
        Scalaire("UPDATE DYN_contrat SET debut_jour=15, debut_mois=8, debut_annee=2009 WHERE id_equipe=2");
        Valider("Dupont", 1, 1, 1970);

        Assert.Equal(7, Nombre("SELECT type_jeu FROM DYN_equipe WHERE id_equipe=2"));
    }
}
