using System;
using System.Data.SqlClient;
using System.Data.SqlServerCe;

using System.Net.Sockets;

namespace FENSARA
{
	class connexion_serveur
	{
		
		public static bool VerifierConnexion(string ftpPassword, string ftpServerIP, string ftpUserID)
		// Retourne vrai, si la connexion a été possible, faux sinon
		{
			// vérifie la connexion
			try {
			// Only opening a TCP connection to the FTP server (its port if ftpServerIP gives one, else
			// 21) counts as success; the socket is closed at once, and DNS or refused-connection
			// errors go to the catch.
			Uri serveur = new Uri("ftp://" + ftpServerIP);
			TcpClient client = new TcpClient(serveur.Host, serveur.Port);
			client.Close();
			
				return(true);
			}
			catch (Exception ex) 
			{			    
			// Every exception is shown to the user and becomes false, so callers never see it.
			calculs.Erreur("Probleme pour se connecter au serveur !" + ex.Message);
			return(false);
			}
		}
	}
	
	
	
	
}
