using System;
using System.Diagnostics;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Net.Sockets;
using System.Configuration;

namespace SYRINOR
{
    public class Form1 : Form
    {
        #region Variable

        private ProgressBar progressBar1;
        private ProgressBar progressBar2;

        //Variable pour le mot de passe utilisateur, l'IP du FTP et le nom d'utilisateur
        public string ftpPassword = "YOUR_FTP_PASSWORD";
        public string ftpServerIP = ConfigurationManager.AppSettings["ftpServerIP"] ?? "203.0.113.10";
        public string ftpUserID = "YOUR_FTP_USER";

        //Recherche le répertoire de l'application
        public string localDestnDir = Application.StartupPath;
        public string remoteDir = "";

        public String VersionServeur = "";
        public String VersionJeu = "";



        #endregion

        #region Form1 & FormClosing

        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                string programFilesx86 = Environment.GetEnvironmentVariable("ProgramW6432") + "\\Microsoft SQL Server Compact Edition";

                string programFiles = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "\\Microsoft SQL Server Compact Edition";

                if (!Directory.Exists(programFiles) || (!Directory.Exists(programFilesx86) && Environment.Is64BitOperatingSystem == true))
                {
                    string nomApplication = Application.StartupPath + "/SQL/Installation.exe";

                    Process p = new Process();

                    p.StartInfo.FileName = nomApplication;
                    p.StartInfo.Verb = "runas";
                    p.StartInfo.Arguments = "120";
                    p.EnableRaisingEvents = true;
                    p.Start();
                }
                else
                {
                    string nomApplication = Application.StartupPath + "/FENSARA.exe";

                    Process p = new Process();

                    p.StartInfo.FileName = nomApplication;
                    p.StartInfo.Verb = "runas";
                    p.StartInfo.Arguments = "120";
                    p.EnableRaisingEvents = true;
                    p.Start();
                }
            }
            catch (Exception) { }
        }

        #endregion

        #region Updater

        private void Updater()
        {
            //Vérifie sur internet la connexion
            if (VerifierConnexion())
            {
                //Prend la version dans le FENSARA.exe
                FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(Application.StartupPath + "/FENSARA.exe");
                this.VersionJeu = fileVersionInfo.FileVersion;

                //Appel la fonction pour lire la version sur le fichier TXT
                ProposerMiseAJour();
            }
        }

        #endregion

        #region VerifierConnexion

        private bool VerifierConnexion()
        {
            try
            {
                //Ping Google.com
                TcpClient clientDeTest = new TcpClient(ConfigurationManager.AppSettings["HoteConnexion"] ?? "www.google.com", 80);
                clientDeTest.Close();

                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion

        #region ProposerMiseAJour

        private void ProposerMiseAJour()
        {
            //Lit le fichier txt dans le FTP à la ligne 0 qui correspond a la version du jeu
            GetFileText();

            if (ListeFichiers != null && ListeFichiers.Length > 0)
            {
                if (MessageBox.Show("New Version (" + VersionServeur + " - " + ConversionOctets(SizeTotale) + "mo) available ! Download it ?", "Update", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    //Lance un téléchargement asynchrone
                    progressBar1.Maximum = ListeFichiers.Length;
                    DownloadAsync();
                }
                else
                {
                    //Ferme la fenêtre
                    Application.Exit();
                }
            }
            else
            {
                //Ferme la fenêtre
                Application.Exit();
            }
        }

        #endregion

        #region DownloadAsync

        private void DownloadAsync()
        {
            string dossierDestination = ListeDossiers[IndexFichier];
            string fileName = ListeFichiers[IndexFichier];
            string FullPath = "ftp://" + ftpServerIP + dossierDestination + fileName;

            progressBar2.Value = 0;
            progressBar2.Maximum = 100;
            progressBar2.Minimum = 0;

            //Utilisation de la méthode asynchrone
            WebClient client = new WebClient();
            client.Credentials = new NetworkCredential(ftpUserID, ftpPassword);

            //Affiche le status du téléchargement
            client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(client_DownloadProgressChanged);
            //Affiche que le téléchargement est terminé
            client.DownloadFileCompleted += new AsyncCompletedEventHandler(client_DownloadFileCompleted);
            

            try
            {
                //Créer un repertoire si il n'existe pas
                if (((dossierDestination.Substring(1).Length > 0) && (!Directory.Exists(dossierDestination.Substring(1)))))
                {
                    //Crée le dossier si il n'existe pas
                    Directory.CreateDirectory(dossierDestination.Substring(1));
                }

                string AdresseLocal = dossierDestination.Substring(1) + fileName;

                //Lance le téléchargement sous un nom provisoire : l'ancien fichier n'est remplacé qu'une fois le nouveau complet
                client.DownloadFileAsync(new Uri(FullPath), AdresseLocal + ".maj");
            }
            catch (InvalidCastException) { }
            catch (ArgumentException) { }
        }

        #endregion

        #region client_DownloadProgressChanged

        void client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            //Affiche le status du téléchargement en cours
            progressBar2.Value = e.ProgressPercentage;
        }

        #endregion

        #region client_DownloadFileCompleted

        void client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            string AdresseLocal = ListeDossiers[IndexFichier].Substring(1) + ListeFichiers[IndexFichier];

            try
            {
                //Un téléchargement en erreur, annulé ou dont la taille n'est pas celle de version.txt n'est pas gardé
                if (e.Error != null || e.Cancelled || new FileInfo(AdresseLocal + ".maj").Length != SizeFichiers[IndexFichier])
                    throw e.Error ?? new WebException("Wrong file size : " + ListeFichiers[IndexFichier]);

                //Remplace l'ancien fichier par le nouveau
                File.Delete(AdresseLocal);
                File.Move(AdresseLocal + ".maj", AdresseLocal);
            }
            catch (Exception ex)
            {
                //Supprime le fichier provisoire, garde l'ancien et arrête la mise à jour
                File.Delete(AdresseLocal + ".maj");
                MessageBox.Show(ex.Message, "Download Error");
                Application.Exit();
                return;
            }

            //Si le téléchargement est fini
            IndexFichier++;

            if (IndexFichier == ListeFichiers.Length)
            {
                this.progressBar1.Value += 1;
                Application.DoEvents();

                if (MessageBox.Show("Update finished !", "End", MessageBoxButtons.OK) == DialogResult.OK)
                {
                    //Ferme la fenêtre
                    Application.Exit();
                }
            }
            else
            {
                //Télécharge le fichier suivant, après DoEvents : sous Mono, un DoEvents qui finit le dernier fichier perd l'Application.Exit
                this.progressBar1.Value += 1;
                Application.DoEvents();
                DownloadAsync();
            }
        }

        #endregion

        #region GetFileText

        public int SizeTotale;

        public int NombreFichiers;

        public string[] ListeFichiers;

        public string[] ListeDossiers;

        public int[] SizeFichiers;

        public int IndexFichier;

        public void GetFileText()
        {
            try
            {
                //Recherche le fichier version.txt sur le FTP
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create("ftp://" + ftpServerIP + "/version.txt");
                request.Credentials = new NetworkCredential(this.ftpUserID, this.ftpPassword);
                ArrayList arrFichiers = new ArrayList();
                ArrayList arrSize = new ArrayList();
                ArrayList arrDossiers = new ArrayList();

                using (WebResponse response = request.GetResponse())
                {
                    using (Stream responseStream = response.GetResponseStream())
                    {
                        using (TextReader reader = new StreamReader(responseStream))
                        {
                            string ligne = reader.ReadLine();
                            int i = 0;
                            int nbFichier = 0;

                            while (ligne != null)
                            {
                                if (i == 0)
                                {
                                    //Lit la ligne 0 du txt qui correspond a la version
                                    this.VersionServeur = ligne;

                                    //Compare la version du Jeu avec la version du Serveur par numéros, sinon continu
                                    //Si la version local et plus vieille (ou illisible), download sinon stop
                                    Version versionJeu;
                                    if (Version.TryParse(VersionJeu, out versionJeu) && new Version(VersionServeur).CompareTo(versionJeu) <= 0)
                                        return;
                                }
                                else if (i == 1)
                                {
                                    //Lit la ligne 1 du txt qui correspond au nombre de fichiers
                                    this.NombreFichiers = Convert.ToInt32(ligne);
                                }
                                else if (i == 2)
                                {
                                    //Remet à zéro la taille totale à télécharger
                                    this.SizeTotale = 0;
                                }
                                else
                                {
                                    //Créer un tableau dynamique split String
                                    string[] lineItems = ligne.Split('|');

                                    try
                                    {
                                        if (!CheminLocalValide(lineItems[2].Substring(1), lineItems[3]))
                                        {
                                            //Ignore les fichiers dont le chemin sort du dossier de l'application
                                        }
                                        else if (lineItems[1].Length > 4)
                                        {
                                            DateTime dateMAJ = DateTime.Parse(lineItems[1], System.Globalization.CultureInfo.InvariantCulture);

                                            //Si le fichier n'existe pas, je l'ajoute
                                            if (!System.IO.File.Exists(lineItems[2].Substring(1) + lineItems[3]))
                                            {
                                                arrSize.Add(Convert.ToInt32(lineItems[0]));
                                                arrFichiers.Add(lineItems[3]);
                                                arrDossiers.Add(lineItems[2]);
                                                SizeTotale += Convert.ToInt32(lineItems[0]);
                                                nbFichier++;
                                            }
                                            else
                                            {
                                                //Fixe la date selon la machine
                                                DateTime dateActu = DateTime.Now;

                                                //Si le fichier existe je vérifie qu'il et plus récent
                                                if (dateActu.CompareTo(dateMAJ) > 0)//1er plus récent
                                                {
                                                    arrSize.Add(Convert.ToInt32(lineItems[0]));
                                                    arrFichiers.Add(lineItems[3]);
                                                    arrDossiers.Add(lineItems[2]);
                                                    SizeTotale += Convert.ToInt32(lineItems[0]);
                                                    nbFichier++;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            //Si le fichier n'existe pas, je l'ajoute
                                            if (!System.IO.File.Exists(lineItems[2].Substring(1) + lineItems[3]))
                                            {
                                                arrSize.Add(Convert.ToInt32(lineItems[0]));
                                                arrFichiers.Add(lineItems[3]);
                                                arrDossiers.Add(lineItems[2]);
                                                SizeTotale += Convert.ToInt32(lineItems[0]);
                                                nbFichier++;
                                            }
                                        }
                                    }
                                    catch (Exception) { }
                                }

                                ligne = reader.ReadLine();
                                i++;
                            }
                        }
                    }
                }

                //Redimension la taille du tableau
                ListeFichiers = (string[])arrFichiers.ToArray(typeof(string));
                ListeDossiers = (string[])arrDossiers.ToArray(typeof(string));
                SizeFichiers = (int[])arrSize.ToArray(typeof(int));
            }
            catch (Exception) { }
        }

        #endregion

        #region client_UploadFileCompleted

        void client_UploadFileCompleted(object sender, UploadFileCompletedEventArgs e)
        {
        }

        #endregion

        #region client_UploadProgressChanged

        void client_UploadProgressChanged(object sender, UploadProgressChangedEventArgs e)
        {
        }

        #endregion

        #region Download

        private void Download()
        {
            try
            {
                //Permet d'obtenir des info sur l'ulr en cas d'erreur pour faire une analyse
                string dossierDestination = ListeDossiers[IndexFichier];
                string fileName = ListeFichiers[IndexFichier];

                string FullPath = "ftp://" + ftpServerIP + dossierDestination + fileName;

                // Get the object used to communicate with the server.
                Uri uri = new Uri(FullPath);
                if (uri.Scheme != Uri.UriSchemeFtp)
                {
                    return;
                }

                if (!CheminLocalValide(dossierDestination.Substring(1), fileName))
                {
                    return;
                }

                //Créer le requête FTP
                FtpWebRequest ftpReq = (FtpWebRequest)WebRequest.Create(new Uri("ftp://" + ftpServerIP + dossierDestination + fileName));

                //Définit l'utilisateur + MDP
                ftpReq.Credentials = new NetworkCredential(this.ftpUserID, this.ftpPassword);

                //Définit les options pour le transfert
                ftpReq.KeepAlive = false;
                ftpReq.Method = WebRequestMethods.Ftp.DownloadFile;
                ftpReq.UseBinary = true;
                ftpReq.Proxy = null;
                ftpReq.UsePassive = false;

                //On créer une response ici pour écriture ci dessous
                FtpWebResponse ftpResponse = (FtpWebResponse)ftpReq.GetResponse();

                //Ouvre la lecture du stream.
                Stream stream = ftpResponse.GetResponseStream();

                //Met le message du dossier
                MessageBox.Show("Dossier=" + dossierDestination.Substring(1));

                //Créé un fichier vide
                if (!File.Exists(dossierDestination.Substring(1)))
                {
                    File.Create(dossierDestination.Substring(1));
                }

                //Ouvre la lecture du stream.
                FileStream output = new FileStream(dossierDestination.Substring(1) + fileName, FileMode.Create);

                //Créer un buffer pour ce stream
                int bufferSize = 2048;
                byte[] buffer = new byte[bufferSize];
                int readCount = stream.Read(buffer, 0, bufferSize);

                //Met la valeur maximale du buffer
                progressBar2.Maximum = readCount;

                //Boucle pour écrire le fichier
                while (readCount > 0)
                {
                    //Écrit le nombre de Byte sur le buffer
                    output.Write(buffer, 0, readCount);
                    readCount = stream.Read(buffer, 0, bufferSize);

                    //Incrémente le status du téléchargement
                    progressBar2.Value += 1;
                    Application.DoEvents();
                }

                //Ferme le stream ouvert
                output.Close();
                ftpResponse.Close();
            }
            catch (WebException ex)
            {
                MessageBox.Show(ex.Message, "Download Error");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Download Error");
            }
        }

        #endregion

        private static bool CheminLocalValide(string dossier, string fichier)
        {
            string racine = Path.GetFullPath(".").TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;

            if (dossier.Length > 0 && !(Path.GetFullPath(dossier).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar).StartsWith(racine, StringComparison.OrdinalIgnoreCase))
                return false;

            return Path.GetFullPath(dossier + fichier).StartsWith(racine, StringComparison.OrdinalIgnoreCase);
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            //Lance la vérification et la mise à jour
            Updater();
        }

        #region ConversionOctets

        private double ConversionOctets(int octet)
        {
            double mega = octet / 1024;
            mega = mega / 1024;

            return Math.Round(mega, 2);
        }

        #endregion

        #region Initialisation Code

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.progressBar2 = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 49);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(441, 42);
            this.progressBar1.TabIndex = 1;
            // 
            // progressBar2
            // 
            this.progressBar2.Location = new System.Drawing.Point(12, 97);
            this.progressBar2.Name = "progressBar2";
            this.progressBar2.Size = new System.Drawing.Size(441, 42);
            this.progressBar2.TabIndex = 2;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(465, 158);
            this.Controls.Add(this.progressBar2);
            this.Controls.Add(this.progressBar1);
            this.Name = "Form1";
            this.Text = "Update SYRINOR";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
