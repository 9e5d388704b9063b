/*
 * Loads what a game session needs from a SQL Server Compact database into the form's arrays, and
 * simulates matches that have no result yet. RemplirTableauChampionnatsAutorises and ChargerParams
 * fill per-championship flags, championships, countries sorted by name and injury data.
 * RemplirSystemes keeps only systems that have scenarios in the system database, loads them with
 * their scenarios, then calls CorrigerMatchsAvant. Every match goes through SimulerMatch: cup
 * matches and championships flagged as played get the full simulationIA run, and the others get a
 * quick random score written straight into the standings. Avancement and Avancement2 show
 * progress, and Application.DoEvents lets the window repaint during long loops.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;
using Microsoft.VisualBasic;
using System.Media;
using System.Collections.Generic;
using Microsoft.VisualBasic.PowerPacks;
using System.Security.Cryptography;
using Microsoft.DirectX.AudioVideoPlayback;
using Microsoft.VisualBasic.CompilerServices;

namespace FENSARA
{
	public partial class frmSaisiesBoutons : System.Windows.Forms.Form
	{
		// On initialise les paramètres qui ne changent pas pendant une partie
		private void RemplirTableauChampionnatsAutorises(SqlCeConnection connev)
		{
			// Both arrays are indexed directly by championship id, so each is sized from the
			// highest id plus one: with ids 1 to 12 the first query returns 12 and each array gets
			// 13 slots.
			try
			{
				IDbCommand cmd=new SqlCeCommand("SELECT id FROM DYN_championnat ORDER BY id DESC",connev);
				SimulationChampionnat=new int[Convert.ToInt32(cmd.ExecuteScalar())+1];
				ClassementChamp=new int[Convert.ToInt32(cmd.ExecuteScalar())+1];
				IDbCommand cmd2=new SqlCeCommand("SELECT id, joue FROM DYN_championnat",connev);
				IDataReader reader2=cmd2.ExecuteReader();
				while(reader2.Read())
				{
					// The joue value is stored under the championship's id; SimulerMatch later
					// treats 1 as a championship that gets the full simulation and any other value
					// as one that gets the quick random result.
					SimulationChampionnat[Convert.ToInt32(reader2["id"])]=Convert.ToInt32(reader2["joue"]);
				}
				reader2.Dispose();
				// Both progress bars are reset and stacked, the second placed ten pixels below the
				// first.
				Avancement.Value=0;
				Avancement.Location=new System.Drawing.Point(25,25);
				Avancement.Minimum=0;
				Avancement.Visible=true;
				Avancement2.Location=new Point(25,Avancement.Height+25+10);
				Avancement2.Minimum=0;
				Avancement2.Visible=true;
				Avancement2.Value=0;
				
				evenements.ListeClassement(connev,1);
				
			}
			catch(Exception ex)
			{
				calculs.Erreur("Pb chargement championnats autorisés"+ex.Message);
			}
		}
		private void RemplirSystemes(SqlCeConnection connev)
		{
			try
			{
				// The form is disabled for the whole load; both the normal end and the catch block
				// enable it again, so an error does not leave it disabled.
				this.Enabled=false;
				int i=0;
				IDbCommand cmd=new SqlCeCommand("SELECT id FROM DYN_systemes WHERE scenario=1",connev);
				IDataReader reader=cmd.ExecuteReader();
				while(reader.Read())
				{
					try
					{
						// First pass: a system flagged scenario=1 with no Infos_scenarios row in
						// the system database is switched back to 0 in the game database, so the
						// count and second pass below only see systems that have scenarios. A
						// failure on one system is logged and the scan moves on to the next.
						SqlCeConnection connev2=new SqlCeConnection(connexion_bdd.ConnexionSysteme);
						connev2.Open();
						IDbCommand cmd2=new SqlCeCommand("SELECT COUNT(*) FROM Infos_scenarios WHERE id_systeme="+Convert.ToInt32(reader["id"]),connev2);
						if(Convert.ToInt32(cmd2.ExecuteScalar())==0)
						{
							cmd2.Connection=connev;
							cmd2.CommandText="UPDATE DYN_systemes SET scenario=0 WHERE id="+Convert.ToInt32(reader["id"]);
							cmd2.ExecuteNonQuery();
						}
						connev2.Close();
					}
					catch(Exception e)
					{
						calculs.Erreur("pb connev2"+e.Message); 
					}
				}
				reader.Dispose();
				IDbCommand cmd23=new SqlCeCommand("SELECT COUNT(*) AS nb FROM DYN_systemes WHERE scenario=1",connev);
				// The count is taken after the first pass, so it matches the rows read below;
				// SystemesMemoire and IdSystemeMemoire are kept parallel by index.
				SystemesMemoire=new Systèmes[Convert.ToInt32(cmd23.ExecuteScalar())];
				IdSystemeMemoire=new int[Convert.ToInt32(cmd23.ExecuteScalar())];
				Avancement.Visible=true;
				Avancement.Value=0;
				// The maximum is the number of systems plus three, while this method adds one step
				// per system.
				Avancement.Maximum=Convert.ToInt32(cmd23.ExecuteScalar())+3;
				Avancement2.Visible=true;
				Avancement2.Value=0;

				Avancement.Location=new System.Drawing.Point(25,25);
				Avancement.Minimum=0;
				Avancement.Visible=true;
				Avancement2.Location=new Point(25,Avancement.Height+25+10);
				
				// memoire_service is loaded before CorrigerMatchsAvant runs, because quick
				// simulations look up teams and team averages there.
				memoire_service.Charger(connev);
				cmd23.CommandText="SELECT * FROM DYN_systemes WHERE scenario=1 ORDER BY id ASC";
				IDataReader reader2=cmd23.ExecuteReader();
				while(reader2.Read())
				{
					// Avancement2 restarts for each system and is handed to AjouterScenario while
					// that system's scenarios load; Avancement counts systems.
					Avancement2.Value=0;
					SystemesMemoire[i]=new Systèmes();
					SystemesMemoire[i].Create(Convert.ToInt32(reader2["id"]),Convert.ToString(reader2["nom"]),Convert.ToString(reader2["description"]),Convert.ToInt32(reader2["defense"]),Convert.ToInt32(reader2["protection"]),Convert.ToInt32(reader2["formation_depart"]));
					IdSystemeMemoire[i]=Convert.ToInt32(reader2["id"]);
					try
					{
						SqlCeConnection connev2=new SqlCeConnection(connexion_bdd.ConnexionSysteme);
						connev2.Open();
						// NbScenario is set from the system database before AjouterScenario is
						// called with the same open connection.
						IDbCommand cmd2=new SqlCeCommand("SELECT COUNT(*) FROM Infos_scenarios WHERE id_systeme="+Convert.ToInt32(reader2["id"]),connev2);
						SystemesMemoire[i].NbScenario=Convert.ToInt32(cmd2.ExecuteScalar());
						SystemesMemoire[i].AjouterScenario(connev2,Avancement2);
						connev2.Close();
					}
					catch(Exception e)
					{
						calculs.Erreur("pb connev256"+e.Message); 
					}
					Avancement.Value=Avancement.Value+1;
					Application.DoEvents();
					i++;
				}
				reader2.Dispose();
				reader2=null;
				// Past matches are simulated only after every system is in memory; SimulerMatch
				// also reads SimulationChampionnat, so RemplirTableauChampionnatsAutorises must
				// have filled it first.
				CorrigerMatchsAvant(connev);
				Avancement.Visible=false;
				Avancement2.Visible=false;
				this.Enabled=true;
			}
			catch(Exception ex)
			{
				calculs.Erreur("Probleme pour mettre les systèmes en mémoire"+ex.Message);
				this.Enabled=true;
			}
		}
		private void ChargerParams(SqlCeConnection connev)
		{
			// Four independent try blocks: a failure in one part is logged and the following parts
			// still load.
			try
			{
				IDbCommand cmdEntrainementOn=new SqlCeCommand("SELECT entrainement_on FROM DYN_param_partie",connev);
				// Only a stored value of exactly 1 turns training on; any other value leaves it
				// off.
				if(Convert.ToInt32(cmdEntrainementOn.ExecuteScalar())==1)
				{
					EntrainementOn=true;;
				}
				else
				{
					EntrainementOn=false;
				}
			}
			catch(Exception ex)
			{
				calculs.Erreur("Erreur au chargement des paramètres"+ex.Message);
			}
			try
			{
				IDbCommand cmdchamp=new SqlCeCommand("SELECT COUNT(*) FROM DYN_championnat",connev);
				LChamp=new championnats[Convert.ToInt32(cmdchamp.ExecuteScalar())];
				// CorrespondanceChampionnat maps a championship id to its index in LChamp, which
				// holds rows in ascending id order: with ids 3 and 7, slot 3 gets 0 and slot 7
				// gets 1. Its fixed size of 150 means ids must stay below 150.
				CorrespondanceChampionnat=new int[150];
				IDbCommand cmdchamp1=new SqlCeCommand("SELECT * FROM DYN_championnat ORDER BY id ASC",connev);
				IDataReader readerchamp=cmdchamp1.ExecuteReader();
				int i=0;
				while(readerchamp.Read())
				{
					LChamp[i]=new championnats(readerchamp);
					CorrespondanceChampionnat[Convert.ToInt32(readerchamp["id"])]=i;
					i++;
				}
				readerchamp.Dispose();
			}
			catch(Exception ex)
			{
				calculs.Erreur("Erreur mise en mémoire des championnats"+ex.Message);
			}
			try
			{
				IDbCommand cmdPays=new SqlCeCommand("SELECT COUNT(*) FROM DYN_pays",connev);
				// ListePays is indexed by country id and has 50 slots beyond the row count, so ids
				// up to count+49 fit; the two sorted lists have exactly one slot per country.
				ListePays=new pays[Convert.ToInt32(cmdPays.ExecuteScalar())+50];
				CorrespondancePays=new int[Convert.ToInt32(cmdPays.ExecuteScalar())];
				CorrespondanceNationalite=new int[Convert.ToInt32(cmdPays.ExecuteScalar())];

				IDbCommand cmdPays1=new SqlCeCommand("SELECT * FROM DYN_pays ORDER BY id ASC",connev);
				IDataReader readerPays=cmdPays1.ExecuteReader();
				int i=0;
				// A value of 0 marks an empty slot in the sorted lists, and AjouterPaysTrier
				// relies on it to find where the filled part ends.
				for(i=0;i<CorrespondancePays.Length;i++)
				{
					CorrespondancePays[i]=0;
					CorrespondanceNationalite[i]=0;
				}
				i=0;					
				while(readerPays.Read())
				{
					ListePays[Convert.ToInt32(readerPays["id"])]=new pays(readerPays);
					i++;
				}
				readerPays.Dispose();
				// Sorting runs only once every country is in ListePays, because AjouterPaysTrier
				// reads the names of already placed countries through it.
				ListerPays();
			}
			catch(Exception ex)
			{
				calculs.Erreur("Erreur mise en mémoire des pays"+ex.Message);
			}
			try
			{
				IDbCommand cmdBlessures=new SqlCeCommand("SELECT COUNT(*) FROM STA_blessure",connev);
				int compte=Convert.ToInt32(cmdBlessures.ExecuteScalar());
				IDbCommand cmdBlessures1=new SqlCeCommand("SELECT * FROM STA_blessure ORDER BY id ASC",connev);
				IDataReader readerBle=cmdBlessures1.ExecuteReader();
				// calculblessure receives the reader together with the row count taken just
				// before.
				Blessures=new calculblessure(readerBle,compte);
			}
			catch(Exception ex)
			{
				calculs.Erreur("Erreur mise en mémoire des blessures"+ex.Message);
			}
		}
		private void ListerPays()
		{
			// Countries are inserted in ascending id order; null slots for unused ids are skipped.
			for(int i=0;i<ListePays.Length;i++)
			{
				if(ListePays[i]!=null)
					AjouterPaysTrier(ListePays[i].id);
			}
		}
		private void AjouterPaysTrier(int idp)
		{
			try
			{
				string nompays=ListePays[idp].NomPays;
				string nationalite=ListePays[idp].Nationalite;
				// Insertion sort step: the first filled slot whose country name is not before the
				// new name is shifted right, and the new id takes its place; reaching an empty
				// slot first appends the id. With [France, Italie, empty], inserting Espagne finds
				// slot 0 already later and gives [Espagne, France, Italie].
				int trouve=0;
				for(int i=0;i<CorrespondancePays.Length && trouve==0;i++)
				{
					if(CorrespondancePays[i]>0)
					{
						// String.CompareTo compares by the current culture's rules, so accents and
						// case are ordered the way that culture orders them.
						if(nompays.CompareTo(ListePays[CorrespondancePays[i]].NomPays)<=0)
						{
							Decaler(i,CorrespondancePays);
							CorrespondancePays[i]=idp;
							trouve=1;
						}
					}
					else
					{
						CorrespondancePays[i]=idp;
						trouve=1;
					}
				}
				// The nationality list is built with the same comparison on NomPays, so it ends in
				// the same order as CorrespondancePays.
				trouve=0;
				for(int i=0;i<CorrespondanceNationalite.Length && trouve==0;i++)
				{
					if(CorrespondanceNationalite[i]>0)
					{
						if(nompays.CompareTo(ListePays[CorrespondanceNationalite[i]].NomPays)<=0)
						{
							Decaler(i,CorrespondanceNationalite);
							CorrespondanceNationalite[i]=idp;
							trouve=1;
						}
					}
					else
					{
						CorrespondanceNationalite[i]=idp;
						trouve=1;
					}
				}
			}
			catch(Exception ex)
			{
				calculs.Erreur("Probnleme ajouter pays trié"+ex.Message);
			}
		}
		private void Decaler(int rang,int[] tab)
		{
			try
			{
				// Shifts every element from rang onward one slot right and drops the last one.
				// Each sorted list has one slot per country and each insertion fills one, so the
				// last slot is still 0 whenever a shift happens and no id is lost.
				for(int i=tab.Length-1;i>rang;i--)
				{
					tab[i]=tab[i-1];
				}
			}
			catch(Exception ex)
			{
				calculs.Erreur("Probleme pour décaler le tableau"+ex.Message);
			}
		}
		public static void AjouterSysteme(SqlCeConnection connev,int ids)
		{
			try
			{
				// Adds one system by copying both arrays into new ones one slot longer; the new
				// system goes in the last slot, at the old length.
				Systèmes[] Temp=new Systèmes[SystemesMemoire.Length+1];
				int[] TempId=new int[IdSystemeMemoire.Length+1];
				int i=0;
				for(i=0;i<SystemesMemoire.Length;i++)
				{
					Temp[i]=SystemesMemoire[i];
					TempId[i]=IdSystemeMemoire[i];
				}
				Avancement2.Visible=true;
				Avancement2.Value=0;
				IDbCommand cmd23=new SqlCeCommand("",connev);
				// Only a row with this id that is still flagged scenario=1 is loaded; if none
				// matches, the extra slot stays null in Temp and 0 in TempId.
				cmd23.CommandText="SELECT * FROM DYN_systemes WHERE scenario=1 AND id="+ids;
				IDataReader reader=cmd23.ExecuteReader();
				while(reader.Read())
				{
					Temp[i]=new Systèmes();	
					Temp[i].Create(Convert.ToInt32(reader["id"]),Convert.ToString(reader["nom"]),Convert.ToString(reader["description"]),Convert.ToInt32(reader["defense"]),Convert.ToInt32(reader["protection"]),Convert.ToInt32(reader["formation_depart"]));
					TempId[i]=Convert.ToInt32(reader["id"]);
					try
					{
						SqlCeConnection connev2=new SqlCeConnection(connexion_bdd.ConnexionSysteme);
						connev2.Open();
						IDbCommand cmd2=new SqlCeCommand("SELECT COUNT(*) FROM Infos_scenarios WHERE id_systeme="+Convert.ToInt32(reader["id"]),connev2);
						Temp[i].NbScenario=Convert.ToInt32(cmd2.ExecuteScalar());
						Temp[i].AjouterScenario(connev2,Avancement2);
						connev2.Close();
					}
					catch(Exception e)
					{
						calculs.Erreur("pb connev2fds"+e.Message); 
					}
				}
				reader.Dispose();
				reader=null;
				// The static arrays are replaced only here, so an exception earlier leaves the
				// previous lists in place.
				SystemesMemoire=Temp;
				IdSystemeMemoire=TempId;
				Temp=null; 
			}
			catch(Exception ex)
			{
				calculs.Erreur("Probleme mise en mémoire systemes"+ex.Message);
			}
		}
		private void SimulerMatch(int id_match,SqlCeConnection connev,int competitionid, int paysid,int coupe)
		{
			try
			{
				// Cup matches always get the full simulation; for a championship the choice
				// depends on the joue flag stored under its id.
				if(coupe>0)
				{
					SimulationNormale(connev,id_match,competitionid,paysid,coupe);
				}
				else
				{
					int jouer=0;
					// Reads and writes of SimulationChampionnat and ClassementChamp lock on the
					// array objects themselves.
					lock(SimulationChampionnat)
					{
						jouer=SimulationChampionnat[competitionid];
					}
					if(jouer==1)
					{
						SimulationNormale(connev,id_match,competitionid,paysid,coupe);
					}
					else
					{
						SimulationPasNormale(connev,id_match,competitionid);
					}
					lock(ClassementChamp)
					{
						// Every championship match, quick or full, marks its id in
						// ClassementChamp.
						ClassementChamp[competitionid]=1;
					}
				}
			}
			catch(Exception ex)
			{
				calculs.Erreur("Erreur Simulation match"+ex.Message);
			}
		}

		private void SimulationNormale(SqlCeConnection connev,int id_match,int competitionid, int paysid,int coupe)
		{
			try
			{
				// The defaults of 10 and 5 apply to cup matches and to a championship with no
				// DYN_regles row; if several rows match, the last one read wins.
				int quart_max=10;
				int faute_max=5;
				if(coupe==0)
				{
					IDbCommand cmdregles=new SqlCeCommand("SELECT faute_max, quart_temps FROM DYN_regles WHERE ligue_id="+competitionid,connev);
					IDataReader regles=cmdregles.ExecuteReader();
					while(regles.Read())
					{
						quart_max=Convert.ToInt32(regles["quart_temps"]);
						faute_max=Convert.ToInt32(regles["faute_max"]);
					}
					regles.Dispose();
				}
				// simulationIA plays the match with these limits and MAJResultat writes its result
				// through the same connection; the reference is then dropped and a garbage
				// collection forced.
				simulationIA simulate=new simulationIA(id_match,connev,quart_max,faute_max);
				simulate.MAJResultat(connev);
				simulate=null;
				System.GC.Collect();
			}
			catch(Exception ex)
			{
				calculs.Erreur("Erreur Simulation normale"+ex.Message);
			}
		}
		
		private void SimulationPasNormale(SqlCeConnection connev,int id_match, int competitionid)
		{
			// Simulation de tous les matchs non joués des compétitions que le joueur ne joue pas
			try
			{
				IDbCommand cmd2=new SqlCeCommand(@"SELECT equipe_home, equipe_away FROM DYN_calendrier WHERE match_id="+id_match,connev);
				IDataReader reader5=cmd2.ExecuteReader();
				int score_home=0;
				int score_away=0;
				int equipe_home=0;
				int equipe_away=0;
				// If the calendar has no such match, both team ids stay 0.
				while(reader5.Read())
				{
					equipe_home=Convert.ToInt32(reader5["equipe_home"]);
					equipe_away=Convert.ToInt32(reader5["equipe_away"]);
				}
				reader5.Dispose();
				// Adding id_match to the tick count gives matches simulated within the same tick
				// different seeds.
				Random rnd=new Random((int)DateTime.Now.Ticks+id_match);
				// Next(1,6) excludes its upper bound, so each base value is 1 to 5.
				int aleathome=rnd.Next(1,6);
				int aleataway=rnd.Next(1,6);
				// A team with fewer than five players loses outright, 0 against 30; the home team
				// is checked first, so if both are short the away team wins.
				if(memoire_service.RechercherEquipeParId(equipe_home).Listej.Count<5)
				{
					aleathome=0;
					aleataway=30;
				}
				else if(memoire_service.RechercherEquipeParId(equipe_away).Listej.Count<5)
				{
					aleathome=30;
					aleataway=0;
				}
				else
				{
					// The average is cast to int before the multiplication, so 12.7 gives 60, and
					// Next(-6,6) adds -6 to 5: base 3, average 12.7 and noise -2 give 61.
					aleathome=aleathome+((int)memoire_service.RechercherMoyenneEquipe(equipe_home)*5)+rnd.Next(-6,6);
					aleataway=aleataway+((int)memoire_service.RechercherMoyenneEquipe(equipe_away)*5)+rnd.Next(-6,6);
				}
				score_home=0;
				score_away=0;
				lock(ClassementChamp)
				{
					ClassementChamp[competitionid]=1;
				}
				// Competition 44 keeps its standings in DYN_classement_divisions, keyed by idt and
				// idl, with winning scores of 85 to 119; every other competition uses
				// DYN_classement and winning scores of 68 to 89.
				if(competitionid==44)
				{
					// Equal strengths fall to the else branch, so the home team wins ties.
					if(aleataway>aleathome)
					{
						score_away=rnd.Next(85,120);
						// The loser's score is the winner's minus 2 to 23, so the match never ends
						// level: 100 minus 4 and 9 gives 87.
						score_home=score_away-rnd.Next(1,10)-rnd.Next(1,15);
						IDbCommand cmd3=new SqlCeCommand(@"",connev);
						// A win adds two points and a defeat adds one, along with the win or
						// defeat count.
						cmd3.CommandText="UPDATE DYN_classement_divisions SET victoire=victoire+1, points=points+2 WHERE idt="+equipe_away+ " AND idl="+competitionid;
						cmd3.ExecuteNonQuery();
						cmd3.CommandText="UPDATE DYN_classement_divisions SET defaite=defaite+1, points=points+1 WHERE idt="+equipe_home+ " AND idl="+competitionid;
						cmd3.ExecuteNonQuery();
					}
					else
					{
						score_home=rnd.Next(85,120);
						score_away=score_home-rnd.Next(1,10)-rnd.Next(1,15);
						IDbCommand cmd3=new SqlCeCommand(@"",connev);
						cmd3.CommandText="UPDATE DYN_classement_divisions SET victoire=victoire+1, points=points+2 WHERE idt="+equipe_home+ " AND idl="+competitionid;
						cmd3.ExecuteNonQuery();
						cmd3.CommandText="UPDATE DYN_classement_divisions SET defaite=defaite+1, points=points+1 WHERE idt="+equipe_away+ " AND idl="+competitionid;
						cmd3.ExecuteNonQuery();
					}
				}
				else
				{
					if(aleataway>aleathome)
					{
						score_away=rnd.Next(68,90);
						score_home=score_away-rnd.Next(1,10)-rnd.Next(1,15);
						
						IDbCommand cmd3=new SqlCeCommand(@"",connev);
						cmd3.CommandText="UPDATE DYN_classement SET victoire=victoire+1, points=points+2 WHERE id_equipe="+equipe_away+ " AND id_champ="+competitionid;
						cmd3.ExecuteNonQuery();
						cmd3.CommandText="UPDATE DYN_classement SET defaite=defaite+1, points=points+1 WHERE id_equipe="+equipe_home+ " AND id_champ="+competitionid;
						cmd3.ExecuteNonQuery();
					}
					else
					{
						score_home=rnd.Next(68,90);
						score_away=score_home-rnd.Next(1,10)-rnd.Next(1,15);
						
						IDbCommand cmd3=new SqlCeCommand(@"",connev);
						cmd3.CommandText="UPDATE DYN_classement SET victoire=victoire+1, points=points+2 WHERE id_equipe="+equipe_home+ " AND id_champ="+competitionid;
						cmd3.ExecuteNonQuery();
						cmd3.CommandText="UPDATE DYN_classement SET defaite=defaite+1, points=points+1 WHERE id_equipe="+equipe_away+ " AND id_champ="+competitionid;
						cmd3.ExecuteNonQuery();
					}
				}
				cmd2.Dispose();
			
				// The score goes into DYN_resultat after the standings update, which also takes
				// the match out of the set CorrigerMatchsAvant selects.
				IDbCommand cmd4=new SqlCeCommand("INSERT INTO DYN_resultat (id_match, home_score, away_score) VALUES("+id_match+", "+score_home+", "+score_away+")",connev);
				cmd4.ExecuteNonQuery();
			}
			catch(Exception ex)
			{
				calculs.Erreur("Erreur  Simulation pas normale"+ex.Message);
			}
		}
		private void CorrigerMatchsAvant(SqlCeConnection connev)
		{
			try
			{
				// On met à jour les matchs 
				DateTime dateavant=aujourdhui.AddDays(-1);
				// On compte les matchs de la période pour la définition de la barre de progression
				IDbCommand cmdsm1=new SqlCeCommand(@"SELECT COUNT(*) FROM DYN_calendrier WHERE date<='"+dateavant.ToString(System.Globalization.CultureInfo.InvariantCulture)+@"' AND date>'"+dateavant.AddDays(-5).ToString(System.Globalization.CultureInfo.InvariantCulture)+"'",connev);
				Avancement2.Visible=true;
				Avancement2.Value=0;
				// The count ignores whether a result already exists, so it covers at least every
				// row the reader below returns; the maximum is one above it.
				Avancement2.Maximum=Convert.ToInt32(cmdsm1.ExecuteScalar())+1;
				// Requete permettant de prendre en compte uniquement les 5 derniers jours
				IDbCommand cmdsm=new SqlCeCommand(@"SELECT * FROM DYN_calendrier WHERE date<='"+dateavant.ToString(System.Globalization.CultureInfo.InvariantCulture)+@"' AND date>'"+dateavant.AddDays(-5).ToString(System.Globalization.CultureInfo.InvariantCulture)+@"' AND DYN_calendrier.match_id NOT IN (SELECT id_match FROM DYN_resultat)",connev);
				IDataReader reader=cmdsm.ExecuteReader();
				while(reader.Read())
				{
					DateTime datem=Convert.ToDateTime(reader["date"]);
					// The query spans five days, but only matches on the same day, month and year
					// as dateavant are simulated; the others only move the bar forward.
					if(datem.Day==dateavant.Day && datem.Month==dateavant.Month && datem.Year==dateavant.Year)
					{
						SimulerMatch(Convert.ToInt32(reader["match_id"]),connev,Convert.ToInt32(reader["competition_id"]),Convert.ToInt32(reader["pays_id"]),Convert.ToInt32(reader["coupe"]));
					}
					Avancement2.Value+=1;
					Application.DoEvents();
				}
				reader.Dispose();
			}
			catch(Exception ex)
			{
				calculs.Erreur("Erreur CorrigerMatchAvant"+ex.Message);
			}
		}
		private void LancerThread(int id_match,SqlCeConnection connev,int competitionid, int paysid,int coupe)
		{
			// Forwards straight to SimulerMatch on the caller's connection.
			SimulerMatch(id_match,connev,competitionid,paysid,coupe);
		}
		private void routineThreadMatch(Object param)
		{
			// The parameter must be a List<parametre_thread>. Its matches are simulated one after
			// another on a connection opened here from connexion_bdd.ConnexionString, and an
			// exception stops the rest of the list and is logged.
			List<parametre_thread> th=(List<parametre_thread>)param;
			try
			{
				SqlCeConnection connev=new SqlCeConnection(connexion_bdd.ConnexionString);
				connev.Open();
				for(int i=0;i<th.Count;i++)
				{
	                SimulerMatch(th[i].id_match,connev,th[i].competitionid,th[i].paysid,th[i].coupe);
				}
				connev.Close();
				connev.Dispose();
			}
			catch(Exception ex)
			{
				calculs.Erreur("Probleme routineThreadmatch"+ex.Message);
			}
		}
		public void Progres(int valeur)
		{
			// Avancement2 moves one step whatever valeur holds, and DoEvents lets the bar repaint.
			Avancement2.Value+=1;
			Application.DoEvents();
		}
	}
}
