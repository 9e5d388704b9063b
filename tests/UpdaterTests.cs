// Tests of the updater (SYRINOR, Form1). A real FTP server (pyftpdlib) serves a folder holding the files and a
// version.txt written from them; Form1 runs as Program runs it (Application.Run), in a domain that reads its settings
// from SYRINOR.exe.config of the test's application folder (the current directory). FENSARA.exe in
// Application.StartupPath is a small generated program, version 1.0.0.0 unless a test copies another, that notes its start.
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SYRINOR;
using Xunit;

public class UpdaterTests : IDisposable
{
    static readonly string Factice = FaireFactice("1.0.0.0");
    readonly string racine = Path.Combine(Path.GetTempPath(), "syrinor-" + Guid.NewGuid().ToString("N"));
    readonly string cwd = Directory.GetCurrentDirectory();
    string Serveur { get { return Path.Combine(racine, "serveur"); } }
    string App { get { return Path.Combine(racine, "app"); } }
    Process ftp;
    TcpListener web;

    public UpdaterTests()
    {
        Directory.CreateDirectory(Path.Combine(Serveur, "Data"));
        Directory.CreateDirectory(Path.Combine(App, "Data"));
        File.WriteAllText(Path.Combine(Serveur, "Jeu.txt"), "nouveau jeu");
        File.WriteAllBytes(Path.Combine(Serveur, "Data/Equipes.bin"), Enumerable.Range(0, 5000).Select(i => (byte)i).ToArray());
        File.WriteAllText(Path.Combine(Serveur, "Data/Logo.png"), "logo de l'an prochain");
        File.SetLastWriteTime(Path.Combine(Serveur, "Data/Logo.png"), DateTime.Now.AddYears(1));
        File.WriteAllText(Path.Combine(Serveur, "Hors.txt"), "hors du dossier");
        File.WriteAllText(Path.Combine(App, "Data/Equipes.bin"), "ancien");
        File.WriteAllText(Path.Combine(App, "Data/Logo.png"), "ancien logo");
        File.Copy(Factice, Path.Combine(Application.StartupPath, "FENSARA.exe"), true);
        Directory.SetCurrentDirectory(App);
    }

    public void Dispose()
    {
        Directory.SetCurrentDirectory(cwd);
        if (ftp != null) { ftp.Kill(); ftp.WaitForExit(); }
        if (web != null) web.Stop();
        File.Delete(Path.Combine(Application.StartupPath, "FENSARA.exe"));
        if (Directory.Exists(Path.Combine(Application.StartupPath, "SQL"))) Directory.Delete(Path.Combine(Application.StartupPath, "SQL"), true);
        Directory.Delete(racine, true);
    }

    [Fact]
    public void VersionPlusAncienneGardeLesFichiersManquantsOuPlusAnciens()
    {
        Servir("2.0.0.0");
        Resultat r = Lancer(DialogResult.No);
        Assert.Equal(new[] { "Update" }, r.Boites);
        Assert.Equal(new[] { "/Data/Equipes.bin", "/Jeu.txt" }, r.Gardes.OrderBy(x => x, StringComparer.Ordinal));
        Assert.Equal(new FileInfo(Path.Combine(Serveur, "Data/Equipes.bin")).Length + new FileInfo(Path.Combine(Serveur, "Jeu.txt")).Length, r.SizeTotale);
        Assert.False(File.Exists("Jeu.txt"));
    }

    [Fact]
    public void MemeVersionNeGardeRien()
    {
        Servir("1.0.0.0");
        Resultat r = Lancer(DialogResult.Yes);
        Assert.Equal("1.0.0.0", r.Version);
        Assert.Empty(r.Boites);
        Assert.Null(r.Gardes);
    }

    [Fact]
    public void TelechargementEcritLesFichiersServisDansLeursDossiers()
    {
        Servir("2.0.0.0");
        Resultat r = Lancer(DialogResult.Yes);
        Assert.Equal(new[] { "Update", "End" }, r.Boites);
        Assert.Equal(2, r.Barre);
        Assert.Equal(File.ReadAllBytes(Path.Combine(Serveur, "Jeu.txt")), File.ReadAllBytes("Jeu.txt"));
        Assert.Equal(File.ReadAllBytes(Path.Combine(Serveur, "Data/Equipes.bin")), File.ReadAllBytes("Data/Equipes.bin"));
        Assert.Equal("ancien logo", File.ReadAllText("Data/Logo.png"));
        Assert.False(File.Exists(Path.Combine(racine, "Hors.txt")));
    }

    // Versions are ordered by number: 10.0.0.0 comes after 9.0.0.0 (as text, "10" sorts before "9").
    [Theory]
    [InlineData("9.0.0.0", "10.0.0.0", new[] { "Update" })]
    [InlineData("10.0.0.0", "9.0.0.0", new string[0])]
    public void VersionsCompareesParNombre(string jeu, string serveur, string[] boites)
    {
        File.Copy(FaireFactice(jeu), Path.Combine(Application.StartupPath, "FENSARA.exe"), true);
        Servir(serveur);
        Assert.Equal(boites, Lancer(DialogResult.No).Boites);
    }

    // A listed file missing on the server, or served with another size than the list's: the update stops with an error
    // and the old file stays whole, with nothing left beside it.
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void TelechargementRateGardeLAncienFichier(bool manquant)
    {
        Servir("2.0.0.0");
        if (manquant) File.Delete(Path.Combine(Serveur, "Data/Equipes.bin"));
        else File.AppendAllText(Path.Combine(Serveur, "Data/Equipes.bin"), "!");
        Resultat r = Lancer(DialogResult.Yes);
        Assert.Equal(new[] { "Update", "Download Error" }, r.Boites);
        Assert.Equal("ancien", File.ReadAllText("Data/Equipes.bin"));
        Assert.Equal(new[] { "Equipes.bin", "Logo.png" }, Directory.GetFiles("Data").Select(Path.GetFileName).OrderBy(x => x, StringComparer.Ordinal));
    }

    [Fact]
    public void FermerLanceLeJeu()
    {
        // Where the check looks here: Mono gives an empty ProgramFiles folder, so it is this folder of the current directory.
        Directory.CreateDirectory("\\Microsoft SQL Server Compact Edition");
        Fermer();
        Assert.Equal("120", Attendre("FENSARA.exe.lance"));
    }

    [Fact]
    public void FermerSansSqlCompactLanceSonInstallation()
    {
        Directory.CreateDirectory(Path.Combine(Application.StartupPath, "SQL"));
        File.Copy(Factice, Path.Combine(Application.StartupPath, "SQL/Installation.exe"));
        Fermer();
        Assert.Equal("120", Attendre("Installation.exe.lance"));
        Assert.False(File.Exists("FENSARA.exe.lance"));
    }

    static void Fermer()
    {
        Form1 f = new Form1();
        typeof(Form1).GetMethod("Form1_FormClosing", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(f, new object[] { f, new FormClosingEventArgs(CloseReason.UserClosing, false) });
    }

    // Writes version.txt from the served files (size|date|/folder/|name; Hors.txt is given a folder outside the application's),
    // starts the FTP server with Form1's credentials, something answering on port 80 for the connection check, and the config.
    void Servir(string version)
    {
        List<string> lignes = new List<string>();
        foreach (string f in Directory.GetFiles(Serveur, "*", SearchOption.AllDirectories))
        {
            string dossier = Path.GetFileName(f) == "Hors.txt" ? "/../" : Path.GetDirectoryName(f).Substring(Serveur.Length) + "/";
            lignes.Add(new FileInfo(f).Length + "|" + File.GetLastWriteTime(f).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "|" + dossier + "|" + Path.GetFileName(f));
        }
        lignes.InsertRange(0, new[] { version, lignes.Count.ToString(), "-" });
        File.WriteAllLines(Path.Combine(Serveur, "version.txt"), lignes);

        TcpListener libre = new TcpListener(IPAddress.Loopback, 0);
        libre.Start();
        int port = ((IPEndPoint)libre.LocalEndpoint).Port;
        libre.Stop();
        Form1 form = new Form1();
        ftp = Process.Start(new ProcessStartInfo("/usr/bin/python3", string.Format("-m pyftpdlib -i 127.0.0.1 -p {0} -d \"{1}\" -u {2} -P {3}", port, Serveur, form.ftpUserID, form.ftpPassword)) { UseShellExecute = false, RedirectStandardError = true });
        ftp.BeginErrorReadLine();
        for (int i = 0; ; i++)
            try { new TcpClient("127.0.0.1", port).Close(); break; }
            catch (SocketException) { if (i == 100) throw; Thread.Sleep(100); }

        // A loopback address of its own; if something holds port 80 there already, it answers.
        string hote = "127.0.0." + new Random().Next(2, 255);
        web = new TcpListener(IPAddress.Parse(hote), 80);
        try { web.Start(); } catch (SocketException) { web = null; }
        File.WriteAllText(Path.Combine(App, "SYRINOR.exe.config"), "<configuration><appSettings><add key=\"ftpServerIP\" value=\"127.0.0.1:" + port +
            "\" /><add key=\"HoteConnexion\" value=\"" + hote + "\" /></appSettings></configuration>");
    }

    Resultat Lancer(DialogResult reponse)
    {
        AppDomainSetup setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = Path.Combine(App, "SYRINOR.exe.config") };
        Lanceur l = (Lanceur)AppDomain.CreateDomain("SYRINOR", null, setup).CreateInstanceAndUnwrap(typeof(Lanceur).Assembly.FullName, typeof(Lanceur).FullName);
        return l.Lancer(reponse);
    }

    string Attendre(string fichier)
    {
        for (int i = 0; i < 200 && !File.Exists(fichier); i++) Thread.Sleep(100);
        Thread.Sleep(200);
        return File.Exists(fichier) ? File.ReadAllText(fichier) : null;
    }

    static string FaireFactice(string version)
    {
        CompilerParameters p = new CompilerParameters { GenerateExecutable = true, OutputAssembly = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "factice-" + version + ".exe") };
        CompilerResults r = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(p,
            "[assembly: System.Reflection.AssemblyFileVersion(\"" + version + "\")] class P { static void Main(string[] a) { try { System.IO.File.WriteAllText(" +
            "System.IO.Path.GetFileName(System.Reflection.Assembly.GetEntryAssembly().Location) + \".lance\", string.Join(\" \", a)); } catch { } } }");
        if (r.Errors.HasErrors) throw new InvalidOperationException(r.Errors[0].ToString());
        return p.OutputAssembly;
    }

    [Serializable]
    public class Resultat
    {
        public string Version;
        public string[] Boites;
        public string[] Gardes;
        public int SizeTotale;
        public int Barre;
    }

    // Runs in the settings' domain: Form1 as Program runs it; a timer answers each box (the question with the given answer,
    // the others with OK) and notes its title. It ends the run if the window closed but the loop did not end, or after 30 s.
    public class Lanceur : MarshalByRefObject
    {
        public Resultat Lancer(DialogResult reponse)
        {
            Form1 f = new Form1();
            ApplicationContext ctx = new ApplicationContext(f);
            List<string> boites = new List<string>();
            HashSet<Form> repondues = new HashSet<Form>();
            DateTime debut = DateTime.Now;
            int apres = 0;
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 50 };
            t.Tick += delegate
            {
                foreach (Form b in Application.OpenForms)
                    if (b.Modal && repondues.Add(b)) { boites.Add(b.Text); b.DialogResult = b.Text == "Update" ? reponse : DialogResult.OK; return; }
                if (f.IsDisposed && ++apres == 20) { boites.Add("(sans fin)"); ctx.MainForm = null; Application.ExitThread(); }
                else if (!f.IsDisposed && DateTime.Now - debut > TimeSpan.FromSeconds(30)) { boites.Add("(30 s)"); f.Close(); }
            };
            t.Start();
            Application.Run(ctx);
            t.Dispose();
            return new Resultat
            {
                Version = f.VersionServeur,
                Boites = boites.ToArray(),
                Gardes = f.ListeFichiers == null ? null : f.ListeDossiers.Zip(f.ListeFichiers, (d, n) => d + n).ToArray(),
                SizeTotale = f.SizeTotale,
                Barre = ((ProgressBar)typeof(Form1).GetField("progressBar1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).Value,
            };
        }
    }
}
