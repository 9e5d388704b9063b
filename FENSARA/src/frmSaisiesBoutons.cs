using System;
using System.Drawing;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using System.Globalization;
using TagLib;
using System.Resources;
namespace FENSARA {
	public partial class frmSaisiesBoutons : System.Windows.Forms.Form
	{

		#region Créer une nouvelle équipe
		private void valider_choix_equipe(object sender,EventArgs e)
		{
			int erreur=0;
			// The form stays disabled while the team is being set up. It is re-enabled when the
			// input is incomplete or rejected, when a step fails, or after the game design is loaded.
			this.Enabled=false;
			choose_team.progressBar1.Visible=true;
			choose_team.progressBar1.Minimum=0;
			
			// An empty or non-numeric team id leaves id at 0, which the id check below rejects.
			int id;
			int.TryParse(choose_team.id_equip.Text, out id);
			int Pays_Id=choose_team.PaysId;

			//Effectuer des vérifications concernant les infos du coach
			//On vérifie que tout a été saisi
			string NomNewCoach=choose_team.textbox_nom_new_coach.Text;
			string PrenomNewCoach=choose_team.textbox_prenom_new_coach.Text;
			
			// Zero means no day was picked, and the completeness check below tests for a value
			// above zero. The month and year fields work the same way.
			int DateNaissanceJourNewCoach=0;
			if(choose_team.date_naissance_jour_new_coach.SelectedIndex>-1)
				DateNaissanceJourNewCoach=Convert.ToInt32(choose_team.date_naissance_jour_new_coach.Text);
			
			int DateNaissanceMoisNewCoach=0;
			if(choose_team.date_naissance_mois_new_coach.SelectedIndex>-1)
				DateNaissanceMoisNewCoach=Convert.ToInt32(choose_team.date_naissance_mois_new_coach.Text);
			
			int DateNaissanceAnneeNewCoach=0;
			if(choose_team.date_naissance_annee_new_coach.SelectedIndex>-1)
				DateNaissanceAnneeNewCoach=Convert.ToInt32(choose_team.date_naissance_annee_new_coach.Text);
			
			//On vérifie que tout a été entré
			if(choose_team.comboBox1.SelectedIndex >-1 &&
				NomNewCoach.Length>0 &&
				PrenomNewCoach.Length>0 &&
				DateNaissanceMoisNewCoach>0 &&
				DateNaissanceJourNewCoach>0 &&
				DateNaissanceAnneeNewCoach>0)
			{
				//On récupère le pays du coach
				int selectionneNationalite = choose_team.comboBox1.SelectedIndex;
			
				// An id of zero or below sets erreur, which skips every database step that
				// follows.
				if(id>0)
				{
					try
					{
						SqlCeConnection con = new SqlCeConnection(connexion_bdd.ConnexionString);
						con.Open();
						SqlCeCommand cmdPays = new SqlCeCommand("SELECT id,abreviation FROM DYN_pays ORDER BY nom_pays ASC", con);
						SqlCeDataReader readerPays = cmdPays.ExecuteReader();
						//On a récupéré le pays de l'user froom the czombobox
						int NationaliteNewCoach = 0;

						// Corres turns the combo box position into a country id. If the result is
						// zero or below, no coach row is inserted.
						NationaliteNewCoach=choisir_equipe.Corres[selectionneNationalite];
						
						//On ajoute les infos du coach dans la bdd
						if ((NationaliteNewCoach>0) && (NomNewCoach!=null) && (PrenomNewCoach!=null) && (DateNaissanceMoisNewCoach>0) && (DateNaissanceJourNewCoach>0) && (DateNaissanceAnneeNewCoach>0))
						{
							//On vérifie que la date est correcte
							int verif = 0;
							// Only 30-day months and February are checked. Every other month
							// accepts any selected day.
							switch(DateNaissanceMoisNewCoach)
							{
								case 4:
								case 6:
								case 9:
								case 11:
									if(DateNaissanceJourNewCoach>30)
										verif++;
									break;
								case 2:
									if(DateNaissanceJourNewCoach>29)
										verif++;
									else
									{
										// Day 29 of February is accepted only when the year
										// divides by 4. For example, 1996 passes and 1999 is
										// rejected.
										if(DateNaissanceJourNewCoach==29)
										{
											// Convert.ToInt16 throws for years above 32767. That
											// exception is caught below and shown as a profile
											// error.
											int rem = Convert.ToInt16(DateNaissanceAnneeNewCoach)%4;
											if(rem!=0)
												verif++;
										}
									}										
									break;
							}
							
							//Si tout est ok?
							if(verif==0)
							{
								// The names go in as parameters. The date parts are ints built
								// into the SQL text.
								SqlCeParameter param=new SqlCeParameter("@name",SqlDbType.NVarChar);
								param.Value=NomNewCoach;
								SqlCeParameter param2=new SqlCeParameter("@prename",SqlDbType.NVarChar);
								param2.Value=PrenomNewCoach;
								
								//On ajoute dans la bdd
								IDbCommand cmd = new SqlCeCommand("INSERT INTO DYN_coach (nom, prenom, jour_naissance, mois_naissance, annee_naissance,age, nationalite_id, equipe_id, attribut_mental, attribut_formation, attribut_experience, attribut_coaching, attribut_entrainement, attribut_sang_froid, attribut_controle_user,id_coach) VALUES(@name, @prename, " + DateNaissanceJourNewCoach + ", " + DateNaissanceMoisNewCoach + ", " + DateNaissanceAnneeNewCoach + ", 0, " + NationaliteNewCoach + ", 0, 7, 7,7,7,7,7,1,1)", con);
								cmd.Parameters.Add(param);
								cmd.Parameters.Add(param2);
								cmd.ExecuteNonQuery();
								if(choose_team==null)
									choose_team=new choisir_equipe(info_db);
							}
							else
							{
								calculs.Erreur("Erreur lors de la validation de votre profil, veuillez vérifier les données");
								erreur=1;
								this.Enabled=true;
							}
						}
						con.Close();
					}
					catch(Exception err)
					{
						calculs.Erreur("Validation profil"+err.Message);
						erreur=1;
						this.Enabled=true;
					}
				}
				else
				{
					erreur=1;
					this.Enabled=true;
				}
			}
			else
			{ // Sinon on affiche le message pour que l'utilisateur entre le nom de son équipe
				if(choose_team==null)
					choose_team=new choisir_equipe(info_db);
				choose_team.Location=new Point(0,25);
				panel_centre.Controls.Clear();
				this.Enabled=true;
				panel_centre.Controls.Add(choose_team);

				choose_team.nom_new_coach.Text=RM.GetString("NOM_NEW_COACH");
				choose_team.prenom_new_coach.Text=RM.GetString("PRENOM_NEW_COACH");
				choose_team.date_naissance_new_coach.Text=RM.GetString("DATE_NAISSANCE_NEW_COACH");
				choose_team.nationalite_new_coach.Text=RM.GetString("NATIONALITE_NEW_COACH");
				erreur=1;
			}
			// erreur is set for a missing field, a team id of zero, a rejected birth date or a database
			// error while adding the coach.
			if(erreur==0)
			{
				try
				{
					SqlCeConnection cnn2 = new SqlCeConnection(connexion_bdd.ConnexionString);
					cnn2.Open();
					try
					{
						// on récupère la page du pays par défaut
						int p=1;
						// p never changes from 1, so every league of the home country, and every
						// team in those leagues, is marked as played. The division order only
						// affects the order of the updates.
						IDbCommand cmds=new SqlCeCommand("SELECT id FROM DYN_championnat WHERE championnat_pays="+Pays_Id+" ORDER BY division ASC",cnn2);
						IDataReader readers=cmds.ExecuteReader();
						while(readers.Read())
						{
							int t=Convert.ToInt32(readers["id"]);
							IDbCommand cmds1=new SqlCeCommand("UPDATE DYN_equipe SET joue="+p+" WHERE championnat_id="+t,cnn2);
							cmds1.ExecuteNonQuery();
							cmds1.Dispose();
							IDbCommand cmds2=new SqlCeCommand("UPDATE DYN_championnat SET joue="+p+" WHERE id="+t,cnn2);
							cmds2.ExecuteNonQuery();
							cmds2.Dispose();
						}
						readers.Dispose();
					}
					catch(Exception exc)
					{
						calculs.Erreur("Probleme pour mettre le check du pays par défaut"+exc.Message);
					}
					//on initialise les joueurs blessés
					IDbCommand cmd99=new SqlCeCommand("UPDATE DYN_joueur SET blesse=0 WHERE blesse is NULL OR (blesse!=1 AND blesse!=2)",cnn2);
					cmd99.ExecuteNonQuery();
					cmd99.Dispose();
					cmd99=null;

					//on réinitialise le couch si on change d'équipe
					IDbCommand cmd6 = new SqlCeCommand("UPDATE DYN_coach SET equipe_id=0 WHERE equipe_id="+id, cnn2);
					cmd6.ExecuteNonQuery();
					cmd6.Dispose();
					IDbCommand cmd61 = new SqlCeCommand("UPDATE DYN_coach SET equipe_id="+id+" WHERE attribut_controle_user=1", cnn2);
					cmd61.ExecuteNonQuery();

					definir_type_equipe(id,0);

					//Envoyer un message de bienvenue au joueur
					string expediteur=RM.GetString("TITRE_DIRIGEANT"),sujet=RM.GetString("WELCOME_SUJET");
					
					// The welcome message always carries this fixed date. InvariantCulture keeps
					// the text format the same on every system locale.
					DateTime dateMessage=new DateTime(2011,7,1);
					IDbCommand cmd20 = new SqlCeCommand("INSERT INTO DYN_messages (auteur, sujet,message,date,type,info2) VALUES(@auteur, @sujet, '', '" + 
						dateMessage.ToString(CultureInfo.InvariantCulture) + "',1,0)", cnn2);
					cmd20.Parameters.Add(new SqlCeParameter("@auteur", expediteur ?? ""));
					cmd20.Parameters.Add(new SqlCeParameter("@sujet", sujet ?? ""));
					cmd20.ExecuteNonQuery();

					// on ajoute les systemes pour l'equipe
					IDbCommand cmd21=new SqlCeCommand("SELECT * FROM DYN_systemes",cnn2);
					IDataReader reader21=cmd21.ExecuteReader();
					IDbCommand cmd22;
					while (reader21.Read())
					{
						// Every system in DYN_systemes is added to the team with apprentissage 0
						// and jour 0.
						cmd22=new SqlCeCommand("INSERT INTO DYN_equipes_systemes (id_equipe,id_systeme, apprentissage, jour) VALUES("+id+", "+Convert.ToInt32(reader21["id"])+",0,0)",cnn2);
						cmd22.ExecuteNonQuery();
					}
					reader21.Dispose();

					//On calcule la valeur de chaque joueur
					DateTime DateTimeTest = new DateTime();
					//on récupère la date du jour
					IDbCommand cmd345 = new SqlCeCommand("SELECT * FROM DYN_date", cnn2);
					IDataReader dr345 = cmd345.ExecuteReader();
					// If DYN_date has several rows, the last row read is used. If it is empty,
					// DateTimeTest stays at the default DateTime of year 1.
					while(dr345.Read())
					{
						DateTimeTest = new DateTime((int)dr345["date_annee"],
							(int)dr345["date_mois"],(int)dr345["date_jour"]);
					}
					dr345.Dispose();

					IDbCommand cmdBisTest = new SqlCeCommand("SELECT * FROM DYN_joueur ORDER BY joueur_nom ASC", cnn2);
					IDataReader drBisTest = cmdBisTest.ExecuteReader();
					while(drBisTest.Read())
					{
						double moyennejoueur=
						(int)drBisTest["attribut_experience"]+
						Convert.ToInt32(drBisTest["attribut_cache_regularite"])+
						Convert.ToInt32(drBisTest["attribut_influence"])+
						Convert.ToInt32(drBisTest["attribut_placement"])+
						Convert.ToInt32(drBisTest["attribut_sang_froid"])+
						Convert.ToInt32(drBisTest["attribut_collectif"])+
						Convert.ToInt32(drBisTest["attribut_explosivite"])+
						Convert.ToInt32(drBisTest["attribut_acc"])+
						Convert.ToInt32(drBisTest["attribut_puissance"])+
						Convert.ToInt32(drBisTest["attribut_detente"])+
						Convert.ToInt32(drBisTest["attribut_endurance"])+
						Convert.ToInt32(drBisTest["attribut_vitesse"])+
						Convert.ToInt32(drBisTest["attribut_contre"])+
						Convert.ToInt32(drBisTest["attribut_rebond_def"])+
						Convert.ToInt32(drBisTest["attribut_rebond_off"])+
						Convert.ToInt32(drBisTest["attribut_interception"])+
						Convert.ToInt32(drBisTest["attribut_defense_ext"])+
						Convert.ToInt32(drBisTest["attribut_defense_int"])+
						Convert.ToInt32(drBisTest["attribut_creation_shoot"])+
						Convert.ToInt32(drBisTest["attribut_tir_interieur"])+
						Convert.ToInt32(drBisTest["attribut_penetration"])+
						Convert.ToInt32(drBisTest["attribut_passe"])+
						Convert.ToInt32(drBisTest["attribut_dribble"])+
						Convert.ToInt32(drBisTest["attribut_3_points"])+
						Convert.ToInt32(drBisTest["attribut_2_ponts"])+
						Convert.ToInt32(drBisTest["attribut_lancer_franc"]);
						// This is the mean of the 26 attributes above, rounded to 2 decimals. For
						// example, a sum of 1300 gives 50.00.
						moyennejoueur=Math.Round(moyennejoueur/26d,2);
						
						DateTime naissancejoueur = new DateTime((int)drBisTest["annee_naissance"],
							(int)drBisTest["mois_naissance"],(int)drBisTest["jour_naissance"]);
						// A year difference alone overstates the age before the birthday. For a
						// game date of 2011-07-01 and a birth date of 1990-09-15, the difference
						// is 21, and because 1990-09-15 falls after 1990-07-01 the age becomes 20.
						int agejoueur =DateTimeTest.Year - naissancejoueur.Year;
						if (naissancejoueur > DateTimeTest.AddYears(-agejoueur)) 
							agejoueur--;
						SqlCeParameter param=new SqlCeParameter("@moy",SqlDbType.Float);
						param.Value=moyennejoueur;
						// The value is 13 times the CalculValeur result cast to int. The cast
						// truncates any fraction before the multiplication.
						int val=13*(int)calculs.CalculValeur(moyennejoueur,Convert.ToInt32(drBisTest["taille"]), (int)drBisTest["aptitude_meneur"], (int)drBisTest["aptitude_arriere"],
							(int)drBisTest["aptitude_ailier"], (int)drBisTest["aptitude_interieur"],(int)drBisTest["aptitude_pivot"],
							(int)drBisTest["attribut_3_points"], (int)drBisTest["attribut_2_ponts"], (int)drBisTest["attribut_lancer_franc"],
							(int)drBisTest["attribut_dribble"], (int)drBisTest["attribut_passe"], (int)drBisTest["attribut_penetration"],
							(int)drBisTest["attribut_tir_interieur"], (int)drBisTest["attribut_creation_shoot"], (int)drBisTest["attribut_defense_int"],
							(int)drBisTest["attribut_defense_ext"], (int)drBisTest["attribut_interception"], (int)drBisTest["attribut_rebond_off"],
							(int)drBisTest["attribut_rebond_def"], (int)drBisTest["attribut_contre"], (int)drBisTest["attribut_vitesse"],
							(int)drBisTest["attribut_endurance"], (int)drBisTest["attribut_detente"],	(int)drBisTest["attribut_puissance"],
							(int)drBisTest["attribut_acc"], (int)drBisTest["attribut_explosivite"], (int)drBisTest["attribut_collectif"], 
							(int)drBisTest["attribut_sang_froid"], (int)drBisTest["attribut_placement"], (int)drBisTest["attribut_influence"],
							(int)drBisTest["attribut_cache_regularite"], (int)drBisTest["attribut_experience"], (int)drBisTest["cache_motivation"],
							(int)drBisTest["cache_potentiel"],(int)drBisTest["cache_frequence_blessure"]);
						// moyenne goes in as a Float parameter. The value and age are ints built
						// into the text.
						IDbCommand cmdBis = new SqlCeCommand("UPDATE DYN_joueur SET joueur_valeur=" + val + ", moyenne=@moy, age=" + agejoueur + " WHERE joueur_id=" + Convert.ToInt32(drBisTest["joueur_id"]), cnn2);
						cmdBis.Parameters.Add(param);
						cmdBis.ExecuteNonQuery();
						
						// Every player gets a form row with forme 0 and this fixed last-physical
						// date. The same command object is reused, and its @moy parameter is still
						// attached.
						DateTime dernierphysique = new DateTime(2010,7,1);
						cmdBis.CommandText="INSERT INTO DYN_joueur_forme (idj, forme, dernier_physique) VALUES ("+
							Convert.ToInt32(drBisTest["joueur_id"]) + ", 0, '"+dernierphysique.ToString(CultureInfo.InvariantCulture)+"')";
						cmdBis.ExecuteNonQuery();
						cmdBis.Dispose();
					}
					drBisTest.Dispose();
					cmdBisTest.Dispose();
					//On a valdier le choix d'un équipe
					cnn2.Close();
					
					//On reset le tout via un changement de design
					this.Enabled=true;
					// This call runs only after every step above succeeds. Any exception ends in
					// the 888 error message instead, and the form is usable again.
					change_design_to_game();
				}
				catch (Exception ex)
				{
					calculs.Erreur("888"+ex.Message);
					this.Enabled=true;
				}
			}
		}
		#endregion

		#region dessin du panel1
		private void panel1_Paint(object sender, PaintEventArgs e)
		{
				
		}
		#endregion


	}
}
