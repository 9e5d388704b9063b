using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FENSARA;
using Xunit;

// The game's window as Program makes it, shown on the test's own database.
public abstract class JeuTestBase : TestBase
{
    protected readonly frmSaisiesBoutons fenetre;

    protected JeuTestBase()
    {
        fenetre = new frmSaisiesBoutons();
        fenetre.Show();
    }

    public override void Dispose()
    {
        fenetre.Dispose();
        base.Dispose();
    }

    protected static IEnumerable<Control> Tous(Control c)
    {
        foreach (Control e in c.Controls)
        {
            yield return e;
            foreach (Control f in Tous(e))
                yield return f;
        }
    }

    protected T Trouver<T>() where T : Control { return Tous(fenetre).OfType<T>().FirstOrDefault(); }

    protected Control Nomme(string nom) { return Tous(fenetre).First(c => c.Name == nom); }

    protected static object Scalaire(string sql)
    {
        using (SqlCeConnection c = new SqlCeConnection(connexion_bdd.ConnexionString))
        {
            c.Open();
            return new SqlCeCommand(sql, c).ExecuteScalar();
        }
    }

    protected static int Nombre(string sql) { return Convert.ToInt32(Scalaire(sql)); }

    // Fills the new-career form (the team and league chosen by default, the first nationality) and validates it.
    protected choisir_equipe Valider(string nom, int jour, int mois, int annee)
    {
        choisir_equipe c = Trouver<choisir_equipe>();
        c.textbox_nom_new_coach.Text = nom;
        c.textbox_prenom_new_coach.Text = "Jean";
        c.date_naissance_jour_new_coach.SelectedItem = jour;
        c.date_naissance_mois_new_coach.SelectedItem = mois;
        c.date_naissance_annee_new_coach.SelectedItem = annee;
        c.comboBox1.SelectedIndex = 0;
        c.valider.PerformClick();
        return c;
    }

    protected static void Cliquer(Control c, string methode, object argument)
    {
        c.GetType().GetMethod(methode, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { argument });
    }

    // A career of that team without the new-career form: its coach becomes the user's, then the in-game window.
    protected void Carriere(int equipe)
    {
        Nombre("UPDATE DYN_coach SET attribut_controle_user=1 WHERE equipe_id=" + equipe);
        typeof(frmSaisiesBoutons).GetMethod("change_design_to_game", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(fenetre, null);
    }

    protected static T Champ<T>(object o, string nom)
    {
        return (T)o.GetType().GetField(nom, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
    }

    // A click on next day, then the wait for the two match threads
    protected void JourSuivant()
    {
        ((Button)Tous(fenetre).First(b => b.Name == "jour_suivant")).PerformClick();
        foreach (string nom in new[] { "thread1", "thread2" })
        {
            Thread t = (Thread)typeof(frmSaisiesBoutons).GetField(nom, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(fenetre);
            if (t != null && t.IsAlive)
                t.Join();
        }
    }
}
