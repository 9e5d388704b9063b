using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using FENSARA;
using Xunit;

// The day's services of frmSaisiesBoutons.3.cs (contracts, youths, arena, training, scenarios) on a fresh copy of the seed.
// An error box (calculs.Erreur) is closed and fails the test.
public class ServicesTests : TestBase
{
    readonly SqlCeConnection c;
    readonly List<string> erreurs = new List<string>();
    readonly Timer repondeur = new Timer { Interval = 50 };

    public ServicesTests()
    {
        repondeur.Tick += delegate
        {
            foreach (Form b in Application.OpenForms)
                if (b.Modal)
                {
                    FieldInfo texte = b.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    erreurs.Add(texte == null ? b.Text : (string)texte.GetValue(b));
                    b.DialogResult = DialogResult.OK;
                    return;
                }
        };
        repondeur.Start();
        c = new SqlCeConnection(connexion_bdd.ConnexionString);
        c.Open();
        frmSaisiesBoutons.aujourdhui = new DateTime(2010, 7, 1, 1, 0, 0);
        frmSaisiesBoutons.equipe_id = 0;
        frmSaisiesBoutons.Avancement = new ProgressBar { Maximum = 1000 };
        frmSaisiesBoutons.Avancement2 = new ProgressBar();
    }

    public override void Dispose()
    {
        repondeur.Dispose();
        c.Close();
        base.Dispose();
        Assert.Empty(erreurs);
    }

    object Valeur(string sql)
    {
        return new SqlCeCommand(sql, c).ExecuteScalar();
    }

    int Entier(string sql)
    {
        return Convert.ToInt32(Valeur(sql));
    }

    [Fact]
    public void Un_entrainement_planifie_change_les_attributs()
    {
        // Young players far under their potential progress on almost every session.
        new SqlCeCommand("UPDATE DYN_joueur SET attribut_vitesse=1, cache_potentiel=20, age=18 WHERE team_id=1", c).ExecuteNonQuery();
        for (int heure = 1; heure <= 3; heure++)
            new SqlCeCommand("INSERT INTO DYN_equipe_train (equipe_id, type, heure, quand_jour, quand_mois, quand_annee, autre, autre2) VALUES (1, 0, " + heure + ", 6, 9, 2010, 0, 2)", c).ExecuteNonQuery();
        DateTime jour = new DateTime(2010, 9, 6);
        entrainement_service.grosse_fonction(jour, 0, jour, c);
        Assert.True(Entier("SELECT SUM(attribut_vitesse) FROM DYN_joueur WHERE team_id=1") > 10);
        Assert.Equal(30, Entier("SELECT COUNT(*) FROM DYN_joueur_fatigue WHERE type=1"));
    }
}
