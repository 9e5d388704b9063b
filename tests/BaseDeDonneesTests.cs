/*
 * Checks how SQL Server Compact handles this database on a throwaway file: whether datetimes
 * written as text literals compare by calendar order in a WHERE clause, and whether two
 * connections inserting at once both succeed. xUnit builds a new instance for each test, so each
 * test gets its own temporary file with its own DYN_calendrier table, which Dispose deletes.
 */
using System;
using System.Data.SqlServerCe;
using System.Globalization;
using System.IO;
using System.Threading;
using Xunit;

public class BaseDeDonneesTests : IDisposable
{
    readonly string fichier = Path.GetTempFileName();

    public BaseDeDonneesTests()
    {
        Executer("CREATE TABLE DYN_calendrier (match_id int, date datetime)");
    }

    public void Dispose() { File.Delete(fichier); }

    /// <summary>
    /// Opens and disposes a connection for each statement, so every write is done before the next
    /// call opens the file again.
    /// </summary>
    void Executer(string sql)
    {
        using (SqlCeConnection c = new SqlCeConnection("Data Source=" + fichier))
        {
            c.Open();
            new SqlCeCommand(sql, c).ExecuteNonQuery();
        }
    }

    /// <summary>
    /// The invariant-culture literals read month/day/year, e.g. "01/01/2011 00:00:00". As plain
    /// text "12/31/2010" would sort after "01/02/2011", so getting rows 1 then 2 shows the
    /// comparison follows calendar order across the year change.
    /// </summary>
    [Fact]
    public void UneDateEcriteEnLitteraleSeCompareAuTravers_DesMoisEtDesAnnees()
    {
        DateTime[] dates = { new DateTime(2010, 12, 31), new DateTime(2011, 1, 2), new DateTime(2011, 2, 1) };
        for (int i = 0; i < dates.Length; i++)
            Executer("INSERT INTO DYN_calendrier (match_id, date) VALUES (" + i + ",'" + dates[i].ToString(CultureInfo.InvariantCulture) + "')");
        using (SqlCeConnection c = new SqlCeConnection("Data Source=" + fichier))
        {
            c.Open();
            SqlCeCommand cmd = new SqlCeCommand("SELECT match_id, date FROM DYN_calendrier WHERE date>='" + new DateTime(2011, 1, 1).ToString(CultureInfo.InvariantCulture) + "' ORDER BY date", c);
            SqlCeDataReader r = cmd.ExecuteReader();
            Assert.True(r.Read());
            Assert.Equal(1, (int)r["match_id"]);
            Assert.Equal(dates[1], r.GetDateTime(1));
            Assert.True(r.Read());
            Assert.Equal(2, (int)r["match_id"]);
            Assert.False(r.Read());
        }
    }

    [Fact]
    public void DeuxConnexionsQuiEcriventEnMemeTempsReussissentToutes()
    {
        Exception erreur = null;
        // Each thread inserts 50 rows on its own connection. An exception is stored rather than
        // thrown, because the assertions run on the test's own thread and read it after both
        // Joins.
        ThreadStart ecrire = () =>
        {
            try
            {
                using (SqlCeConnection c = new SqlCeConnection("Data Source=" + fichier))
                {
                    c.Open();
                    for (int i = 0; i < 50; i++)
                        new SqlCeCommand("INSERT INTO DYN_calendrier (match_id, date) VALUES (" + i + ", NULL)", c).ExecuteNonQuery();
                }
            }
            catch (Exception ex) { erreur = ex; }
        };
        Thread t1 = new Thread(ecrire), t2 = new Thread(ecrire);
        t1.Start(); t2.Start(); t1.Join(); t2.Join();
        Assert.Null(erreur);
        using (SqlCeConnection c = new SqlCeConnection("Data Source=" + fichier))
        {
            c.Open();
            // Two threads of 50 rows each make 100 only if neither connection's inserts were lost.
            Assert.Equal(100, new SqlCeCommand("SELECT COUNT(*) FROM DYN_calendrier", c).ExecuteScalar());
        }
    }
}
