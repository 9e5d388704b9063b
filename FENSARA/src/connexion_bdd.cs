using System.IO;

namespace FENSARA
{
    /// <summary>
    /// Names the two databases: the game's (FENSARA.sdf) and the systems' (SYSTEMES.sdf), both in the
    /// application folder whatever the current directory. Settable, so a test can point them at its copy.
    /// </summary>
    public static class connexion_bdd
    {
        static readonly string dossier = Path.GetDirectoryName(typeof(connexion_bdd).Assembly.Location).Replace('\\', '/');

        public static string ConnexionString = "Data Source=" + dossier + "/FENSARA.sdf";

        public static string ConnexionSysteme = "Data Source=" + dossier + "/SYSTEMES.sdf";
    }
}
