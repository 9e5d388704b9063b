using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using FENSARA;
using Xunit;

// The season's events on the seed: 2 leagues of 6 teams (1-6 and 7-12), the cup 3, playoff_match 3.
public class SaisonTests : TestBase
{
    readonly SqlCeConnection c;

    public SaisonTests()
    {
        c = new SqlCeConnection(connexion_bdd.ConnexionString);
        c.Open();
        frmSaisiesBoutons.aujourdhui = new DateTime(2010, 7, 1, 1, 0, 0);
        frmSaisiesBoutons.equipe_id = 0;
    }

    public override void Dispose() { c.Close(); base.Dispose(); }

    void X(string sql) { new SqlCeCommand(sql, c).ExecuteNonQuery(); }
    int N(string sql) { return Convert.ToInt32(new SqlCeCommand(sql, c).ExecuteScalar()); }

    List<int[]> L(string sql)
    {
        List<int[]> l = new List<int[]>();
        SqlCeDataReader r = new SqlCeCommand(sql, c).ExecuteReader();
        while (r.Read())
        {
            int[] v = new int[r.FieldCount];
            for (int i = 0; i < v.Length; i++) v[i] = Convert.ToInt32(r[i]);
            l.Add(v);
        }
        return l;
    }

    // The match is won by the team given.
    void Resultat(int match, int gagnant)
    {
        int home = N("SELECT equipe_home FROM DYN_calendrier WHERE match_id=" + match);
        X("INSERT INTO DYN_resultat (id_match, home_score, away_score) VALUES (" + match + "," + (home == gagnant ? "80,70)" : "70,80)"));
    }

    [Fact]
    public void NouvelleSaison_ClassementABudgetsEtCalendrierDuLendemain()
    {
        X("UPDATE DYN_classement SET points=5");
        frmSaisiesBoutons.aujourdhui = new DateTime(2011, 7, 2, 1, 0, 0);
        DataAccess.initNouvelleSaison(c);
        Assert.Equal(0, N("SELECT SUM(points) FROM DYN_classement"));
        Assert.Equal(12, N("SELECT COUNT(*) FROM DYN_classement"));
        Assert.Equal(12, N("SELECT COUNT(*) FROM DYN_budget WHERE saison=2011"));
        Assert.Equal(1, N("SELECT COUNT(*) FROM DYN_evenement WHERE fonction='calendrier' AND date_jour=3 AND date_mois=7 AND date_annee=2011"));
    }
}
