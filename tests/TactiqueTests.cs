using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using FENSARA;
using Xunit;

// The play-system editor opened from the window's Tactiques entry (a career with team 1), in a folder of its own
// (the current directory once the window is up) holding the systems shipped in out/tactiques/systemes. Message boxes are answered and kept in boites.
public class TactiqueTests : JeuTestBase
{
    readonly string Avant = Directory.GetCurrentDirectory();
    readonly new_systeme Editeur;

    public TactiqueTests()
    {
        string livres = Path.Combine(Path.GetDirectoryName(typeof(TestBase).Assembly.Location), "../../out/tactiques/systemes");
        Directory.CreateDirectory(Path.Combine(Dossier, "tactiques/systemes"));
        foreach (string f in Directory.GetFiles(livres))
            File.Copy(f, Path.Combine(Dossier, "tactiques/systemes", Path.GetFileName(f)));
        Carriere(1);
        Directory.SetCurrentDirectory(Dossier);
        Tous(fenetre).OfType<Button>().Single(b => b.Text == "Tactiques").PerformClick();
        Editeur = Tous(fenetre).OfType<new_systeme>().Single();
    }

    public override void Dispose()
    {
        base.Dispose();
        Directory.SetCurrentDirectory(Avant);
    }

    T Champ<T>(string nom) => (T)typeof(new_systeme).GetField(nom, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Editeur);

    static void Evenement(Control c, string methode, EventArgs e) =>
        c.GetType().GetMethod(methode, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });

    // The menu that the button (Charger, Importer) shows on a left press, its item 'nom' clicked.
    void Menu(string bouton, string nom)
    {
        Evenement(Champ<Button>(bouton), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
        ContextMenuStrip menu = Champ<ContextMenuStrip>("contextMenuStrip1");
        menu.Items.Cast<ToolStripItem>().Single(i => i.Text == nom).PerformClick();
        menu.Close();
    }

    // Créer: the entry form filled in and validated.
    void Creer(string nom, int formation, int defense)
    {
        Champ<Button>("button_creer").PerformClick();
        Panel saisie = Champ<Panel>("panel_systeme");
        saisie.Controls.OfType<TextBox>().Single().Text = nom;
        ComboBox[] listes = saisie.Controls.OfType<ComboBox>().ToArray();
        listes[0].SelectedIndex = formation;
        listes[1].SelectedIndex = defense;
        saisie.Controls.OfType<Button>().Single(b => b.Text == frmSaisiesBoutons.RM.GetString("NEWSYS_VALIDER")).PerformClick();
    }

    // The player clicked (his caption), then the action of panel_actions, then the choice 'duree' of its list if it has one.
    void Action(int joueur, string action, int duree = -1)
    {
        Evenement(Editeur.Joueurs[joueur].Affichage, "OnClick", EventArgs.Empty);
        Champ<Panel>("panel_actions").Controls.OfType<Button>().Single(b => b.Text == frmSaisiesBoutons.RM.GetString(action)).PerformClick();
        if (duree >= 0)
            Champ<Panel>("panel_bonus").Controls.OfType<ComboBox>().Single().SelectedIndex = duree;
    }

    // Child 'enfant' of the element 'chemin' of the system's file.
    static string Lire(string systeme, string chemin, int enfant)
    {
        XmlDocument doc = new XmlDocument();
        doc.Load("tactiques/systemes/" + systeme + ".xml");
        return doc.SelectSingleNode(chemin).ChildNodes[enfant].InnerText;
    }

    [Fact]
    public void CreerEcritLeFichierEtLaLigneEtPlaceLesJoueurs()
    {
        Creer("Flex", 1, 0);
        Assert.Equal("1|0|0", Scalaire("SELECT formation_depart || '|' || defense || '|' || protection FROM DYN_systemes WHERE nom='Flex'"));
        // STA_tactiques id 2: arrière at (150, 30), defender 1 at (205, 141).
        Assert.Equal("150", Lire("Flex", "//milliseconde[@id='1']", 4));
        Assert.Equal(new Point(150, 30), Editeur.Joueurs[2].j.Location);
        Assert.Equal(new Point(205, 141), Editeur.Joueurs[1].jD.Location);
        Assert.True(Champ<Button>("button_modifier").Enabled);
        Assert.Empty(boites);
    }

    [Fact]
    public void LesActionsSuiventDansLeFichierEtLeTableau()
    {
        Creer("Pick", 0, 0);
        Action(2, "NEWSYS_ECRAN", 1);          // 1 s: 17 frames of screen
        Action(1, "NEWSYS_ATTENTE", 0);        // 0.5 s: 9 frames waiting with the ball
        Action(1, "NEWSYS_PENETRATION");
        Assert.Equal(3, Champ<DataGridView>("dataGridView1").Rows.Count);
        // The shot starts where the drive ended.
        Assert.Equal(Convert.ToString(Editeur.Joueurs[1].X[Editeur.Joueurs[1].encours]), Lire("Pick", "//Fin[@id='1']", 0));
        Action(3, "NEWSYS_TIR");
        Assert.Equal("12", Lire("Pick", "//milliseconde[@id='2']", 6));
        Assert.Equal("5", Lire("Pick", "//milliseconde[@id='10']", 2));
        Assert.Equal("6", Lire("Pick", "//milliseconde[@id='11']", 2));
        Assert.Equal("4", Lire("Pick", "//milliseconde[@id='2']", 10));
        Assert.Equal("34", Lire("Pick", "//Fin[@id='1']", 2));
        int maximum = Editeur.Maximum;
        Assert.Equal(Convert.ToString(maximum), Lire("Pick", "//information[@id='1']", 6));

        // Loaded again from the Charger menu, as it was saved.
        Menu("button_charger", "Pick");
        Assert.Equal(0, Champ<DataGridView>("dataGridView1").Rows.Count);
        Assert.Equal(maximum, Editeur.Maximum);
        Assert.Equal(17, Editeur.Joueurs[2].encours);
        Assert.Equal(6, Editeur.Joueurs[1].Action[Editeur.Joueurs[1].encours]);
        Assert.Empty(boites);
    }

    [Fact]
    public void TesterJoueLesImagesPuisLeTir()
    {
        Creer("Drive", 0, 2);
        Action(1, "NEWSYS_PENETRATION");
        Champ<Button>("button_tester").PerformClick();
        // The timer's ticks, one after the other, until it stops.
        Timer minuterie = Champ<Timer>("timer1");
        MethodInfo tic = typeof(Timer).GetMethod("OnTick", BindingFlags.NonPublic | BindingFlags.Instance);
        for (int i = 0; minuterie.Enabled && i < 1000; i++)
            tic.Invoke(minuterie, new object[] { EventArgs.Empty });
        Assert.False(minuterie.Enabled);
        Assert.Equal(Editeur.Maximum, Champ<TrackBar>("trackBar1").Value);
        Assert.Equal(new Point(Editeur.Fin_x, Editeur.Fin_y), Editeur.Joueurs[0].j.Location);
    }

    [Fact]
    public void EnZoneLEcranRetientLeDefenseurQuiLeCroise()
    {
        Creer("Ecran", 0, 2);
        Action(4, "NEWSYS_ECRAN", 1);          // the intérieur screens at (80, 80) from frame 1
        Action(2, "NEWSYS_TIR");               // the five defenders take frame 1
        Action(1, "NEWSYS_PENETRATION");
        // Defender 3 starts from (51, 71), by the screen: he holds there 7 frames; the meneur's defender walks only his own way.
        Scenario_joueur d3 = Editeur.Joueurs[3], d1 = Editeur.Joueurs[1];
        Assert.All(Enumerable.Range(1, 8), i => Assert.Equal(new Point(51, 71), new Point(d3.XD[i], d3.YD[i])));
        Assert.DoesNotContain(new Point(51, 71), Enumerable.Range(0, d1.encoursD + 1).Select(i => new Point(d1.XD[i], d1.YD[i])));
    }

    [Fact]
    public void LaZone32SuitLeBallonDansLeCoin()
    {
        Creer("Coin", 0, 3);
        // The pivot keeps the ball 24 s low in the corner, at (65, 202): the ball's track is full, the drive leaves it there.
        Action(5, "NEWSYS_ATTENTE", 23);
        Action(5, "NEWSYS_ATTENTE", 23);
        Action(1, "NEWSYS_PENETRATION");
        // The zone's five close on that corner, near the baseline.
        Assert.All(Enumerable.Range(1, 5), k => Assert.InRange(Editeur.Joueurs[k].XD[Editeur.Joueurs[k].encoursD], 0, 99));
    }

    [Fact]
    public void LeTirAuDernierPasGardeLesDefenseursDansLeTableau()
    {
        // Individual defence: two screens of 12 s bring the arrière and his defender to the last frame (399).
        Creer("Long", 0, 0);
        Action(2, "NEWSYS_ECRAN", 23);
        Action(2, "NEWSYS_ECRAN", 23);
        Action(2, "NEWSYS_TIR");
        Assert.Equal(399, Editeur.Joueurs[2].encoursD);

        // Zone 2-3: a system of 24 s (400 frames, everyone waiting in place), imported, then a shot.
        XmlDocument doc = new XmlDocument();
        doc.Load("tactiques/systemes/base.xml");
        doc.SelectSingleNode("//information[@id='1']").ChildNodes[3].InnerText = "2";
        XmlNode image = doc.SelectSingleNode("//milliseconde[@id='1']");
        foreach (XmlNode valeur in image.ChildNodes)
            valeur.InnerText = valeur.Name.EndsWith("x") || valeur.Name.EndsWith("y") ? "100" : valeur.Name.EndsWith("action") ? "5" : valeur.Name.EndsWith("info") ? "2" : "1";
        for (int i = 2; i <= 400; i++)
        {
            XmlNode suivante = image.CloneNode(true);
            suivante.Attributes["id"].Value = Convert.ToString(i);
            image.ParentNode.AppendChild(suivante);
        }
        doc.Save("tactiques/systemes/Attente.xml");
        Menu("button_importer", "Attente");
        Action(1, "NEWSYS_TIR");
        Assert.All(Enumerable.Range(1, 5), k => Assert.Equal(399, Editeur.Joueurs[k].encoursD));
        Assert.Empty(boites);
    }

    [Fact]
    public void ImporterAjouteLaLigneDuFichier()
    {
        XmlDocument doc = new XmlDocument();
        doc.Load("tactiques/systemes/base.xml");
        doc.SelectSingleNode("//information[@id='1']").ChildNodes[2].InnerText = "1";
        doc.SelectSingleNode("//information[@id='1']").ChildNodes[3].InnerText = "3";
        doc.Save("tactiques/systemes/Isolation.xml");
        Menu("button_importer", "Isolation");
        Assert.Equal("1|3|0", Scalaire("SELECT formation_depart || '|' || defense || '|' || protection FROM DYN_systemes WHERE nom='Isolation'"));
        Assert.Equal(frmSaisiesBoutons.RM.GetString("NEWSYS_ZONE_32"), Champ<Label>("defense").Text);
        Assert.Empty(boites);
    }

    [Fact]
    public void UnSystemeProtegeRefuseLesModifications()
    {
        Menu("button_charger", "Jeu interieur");
        Menu("button_charger", "Attaque placee");
        // A click on the meneur's disc, in the canvas the second load drew.
        Point disque = Editeur.Joueurs[1].j.Location + new Size(11, 11);
        Control dessous = Editeur.pictureBox1.GetChildAtPoint(disque);
        Evenement(dessous, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, disque.X, disque.Y, 0));
        Assert.Equal(new[] { frmSaisiesBoutons.RM.GetString("ERREUR_PROTECTION") }, boites);
        Assert.False(Champ<Panel>("panel_actions").Visible);
        Assert.False(Champ<Button>("button_modifier").Enabled);
    }

    [Fact]
    public void CreerPrendLeNumeroLibreQuandLeNomNumeroteEstLuEnPremier()
    {
        // The name and its numbered name already there, the numbered one first in the folder's listing (the file
        // system's order: names are tried until one pair is listed so).
        string nom = Enumerable.Range(0, 100).Select(n => "Flex" + n).First(n =>
        {
            File.Copy("tactiques/systemes/base.xml", "tactiques/systemes/" + n + ".xml");
            File.Copy("tactiques/systemes/base.xml", "tactiques/systemes/" + n + "1.xml");
            if (Directory.GetFiles("tactiques/systemes", "*.xml")[0] == "tactiques/systemes/" + n + "1.xml")
                return true;
            File.Delete("tactiques/systemes/" + n + ".xml");
            File.Delete("tactiques/systemes/" + n + "1.xml");
            return false;
        });
        Creer(nom, 0, 0);
        Assert.Equal(nom + "2", Editeur.NomNouveauSysteme);
        Assert.Equal(1, Nombre("SELECT COUNT(*) FROM DYN_systemes WHERE nom='" + nom + "2'"));
        Assert.Empty(boites);
    }

    [Fact]
    public void UneCopieRateeArreteLaCreation()
    {
        // No folder 'Zone 2' to copy base.xml into: its error alone, and the entry form stays open.
        Creer("Zone 2/3", 0, 2);
        Assert.Single(boites);
        Assert.True(Champ<Panel>("panel_systeme").Visible);
    }

    [Fact]
    public void UnSystemeCreeSansDescriptionNeGardePasCelleDuPrecedent()
    {
        Menu("button_charger", "Attaque placee");
        Creer("Flex", 0, 0);
        Assert.Equal("", Scalaire("SELECT description FROM DYN_systemes WHERE nom='Flex'"));
        Assert.Equal("", Lire("Flex", "//information[@id='1']", 1));
        Assert.Empty(boites);
    }
}
