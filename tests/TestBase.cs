using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Mono.Data.Sqlite;

// Gives each test its own fresh copy of the game database and of the systems database, made from the
// scripts of FENSARA/data, points connexion_bdd at them, and deletes them afterwards. Every message box
// opened meanwhile is answered (reponse) and its text kept in boites.
public abstract class TestBase : IDisposable
{
    protected readonly string Dossier = Path.Combine(Path.GetTempPath(), "fensara-" + Guid.NewGuid().ToString("N"));

    protected readonly List<string> boites = new List<string>();
    // The answer given to every box (OK unless a test asks otherwise)
    protected DialogResult reponse = DialogResult.OK;
    readonly Timer repondeur = new Timer { Interval = 50 };

    protected TestBase()
    {
        repondeur.Tick += delegate
        {
            foreach (Form b in Application.OpenForms)
                if (b.Modal)
                {
                    FieldInfo texte = b.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    boites.Add(texte == null ? b.Text : (string)texte.GetValue(b));
                    b.DialogResult = reponse;
                    return;
                }
        };
        repondeur.Start();
        Directory.CreateDirectory(Dossier);
        FENSARA.connexion_bdd.ConnexionString = "Data Source=" + Creer("FENSARA");
        FENSARA.connexion_bdd.ConnexionSysteme = "Data Source=" + Creer("SYSTEMES");
    }

    string Creer(string nom)
    {
        string script = Path.Combine(Path.GetDirectoryName(typeof(TestBase).Assembly.Location), "../../FENSARA/data/" + nom + ".sql");
        string fichier = Path.Combine(Dossier, nom + ".sdf");
        using (SqliteConnection c = new SqliteConnection("Data Source=" + fichier))
        {
            c.Open();
            using (SqliteCommand cmd = new SqliteCommand(File.ReadAllText(script), c))
                cmd.ExecuteNonQuery();
        }
        return fichier;
    }

    public virtual void Dispose()
    {
        repondeur.Dispose();
        Directory.Delete(Dossier, true);
    }
}
