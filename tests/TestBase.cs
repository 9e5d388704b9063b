using System;
using System.IO;
using Mono.Data.Sqlite;

// Gives each test its own fresh copy of the game database and of the systems database, made from the
// scripts of 002_FENSARA/data, points connexion_bdd at them, and deletes them afterwards.
public abstract class TestBase : IDisposable
{
    protected readonly string Dossier = Path.Combine(Path.GetTempPath(), "fensara-" + Guid.NewGuid().ToString("N"));

    protected TestBase()
    {
        Directory.CreateDirectory(Dossier);
        FENSARA.connexion_bdd.ConnexionString = "Data Source=" + Creer("FENSARA");
        FENSARA.connexion_bdd.ConnexionSysteme = "Data Source=" + Creer("SYSTEMES");
    }

    string Creer(string nom)
    {
        string script = Path.Combine(Path.GetDirectoryName(typeof(TestBase).Assembly.Location), "../../002_FENSARA/data/" + nom + ".sql");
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
        Directory.Delete(Dossier, true);
    }
}
