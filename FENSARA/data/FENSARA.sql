-- Base de données du jeu (FENSARA.sdf): toutes les tables et colonnes que lit ou écrit le code de FENSARA/src,
-- et la partie de départ la plus simple: saison 2010-2011, le 1er juillet 2010.
-- La construction en fait out/FENSARA.sdf (sqlite3) quand il n'existe pas; chaque test en fait sa propre copie.
-- Types: int (rendu Int32), bigint (Int64), float (Double), nvarchar/ntext (texte), datetime (texte 'yyyy-MM-dd HH:mm:ss', rendu DateTime).
-- Le texte se compare sans tenir compte de la casse (COLLATE NOCASE), comme SQL Server Compact.
--
-- Conventions de valeurs:
--  attributs des joueurs et des entraîneurs de 1 à 20; aptitudes aux postes de 0 à 100 (100 = son poste);
--  moyenne = moyenne des 26 attributs; statut de 0 (le plus haut) à 5, 6 pour un jeune joueur; durées de contrat en mois;
--  DYN_contrat.accepte: 0 offre en cours, 1 offre acceptée (signée, commence à debut_*), 2 et 3 offre refusée, 4 contrat en cours;
--  team_id 0 = joueur libre; DYN_calendrier: competition_id = DYN_championnat.id et coupe 0 pour un match de championnat,
--  competition_id = DYN_coupe.id (ids distincts de ceux des championnats) et coupe = le tour (1 le premier) pour un match
--  de coupe; archives 1 = saison passée.
--  STA_blessure: l'id de la blessure, sa durée de jour_mini à jour_max jours (nom: ressource BLESSURE_<id>).
BEGIN TRANSACTION;

CREATE TABLE DYN_date (date_jour int DEFAULT 0, date_mois int DEFAULT 0, date_annee int DEFAULT 0);
CREATE TABLE DYN_param_partie (entrainement_on int DEFAULT 0);

CREATE TABLE DYN_pays (id int PRIMARY KEY, nom_pays nvarchar(100) COLLATE NOCASE, abreviation nvarchar(10) COLLATE NOCASE);
CREATE TABLE DYN_championnat (id int PRIMARY KEY, championnat_pays int DEFAULT 0, nom_ligue nvarchar(100) COLLATE NOCASE,
  abreviation_championnat nvarchar(20) COLLATE NOCASE, nom_championnat nvarchar(100) COLLATE NOCASE, division int DEFAULT 0,
  creation int DEFAULT 0, president nvarchar(100) COLLATE NOCASE, abreviation_logo nvarchar(50) COLLATE NOCASE,
  sous_ligue int DEFAULT 0, joue int DEFAULT 0);
CREATE TABLE DYN_coupe (id int PRIMARY KEY, pays_id int DEFAULT 0, nom_coupe nvarchar(100) COLLATE NOCASE,
  abreviation_logo nvarchar(50) COLLATE NOCASE);
CREATE TABLE DYN_regles (ligue_id int DEFAULT 0, quart_temps int DEFAULT 10, faute_max int DEFAULT 5, playoff_match int DEFAULT 3);

CREATE TABLE DYN_equipe (id_equipe int PRIMARY KEY, nom_court_equipe nvarchar(50) COLLATE NOCASE, abrev_nom nvarchar(10) COLLATE NOCASE,
  abrev_logo nvarchar(50) COLLATE NOCASE, pays_id int DEFAULT 0, championnat_id int DEFAULT 0, joue int DEFAULT 0,
  type_jeu int DEFAULT 0, budget bigint DEFAULT 0, masse_salariale int DEFAULT 0,
  capacite_salle int DEFAULT 3000, tribunes_salle nvarchar(200) COLLATE NOCASE);
CREATE TABLE DYN_coach (id integer PRIMARY KEY, id_coach int DEFAULT 0, nom nvarchar(100) COLLATE NOCASE, prenom nvarchar(100) COLLATE NOCASE,
  jour_naissance int DEFAULT 0, mois_naissance int DEFAULT 0, annee_naissance int DEFAULT 0, age int DEFAULT 0,
  nationalite_id int DEFAULT 0, equipe_id int DEFAULT 0, attribut_mental int DEFAULT 0, attribut_formation int DEFAULT 0,
  attribut_experience int DEFAULT 0, attribut_coaching int DEFAULT 0, attribut_entrainement int DEFAULT 0,
  attribut_sang_froid int DEFAULT 0, attribut_controle_user int DEFAULT 0, type_jeu int);
-- duree: saisons qui restent au contrat du staff (renouvelé le 28 juin quand il finit).
CREATE TABLE DYN_staff (id_equipe int DEFAULT 0, preparateur_physique int DEFAULT 0, duree int DEFAULT 1);
CREATE TABLE DYN_budget (saison int DEFAULT 0, id_equipe int DEFAULT 0, sponsoring bigint DEFAULT 0,
  sponsoring_collectivite bigint DEFAULT 0, subventions bigint DEFAULT 0, droits_tv bigint DEFAULT 0);
CREATE TABLE DYN_budget_mois (id_equipe int DEFAULT 0, budget bigint DEFAULT 0, mois int DEFAULT 0, annee int DEFAULT 0);
CREATE TABLE DYN_banque (id integer PRIMARY KEY, id_equipe int DEFAULT 0, mois int DEFAULT 0, annee int DEFAULT 0,
  prix bigint DEFAULT 0, fait int DEFAULT 0);
CREATE TABLE DYN_centre_formation (id_equipe int DEFAULT 0, argent bigint DEFAULT 0);
CREATE TABLE DYN_qualifie_coupe_europe (id_equipe int DEFAULT 0);

CREATE TABLE DYN_joueur (joueur_id integer PRIMARY KEY, joueur_nom nvarchar(100) COLLATE NOCASE, joueur_prenom nvarchar(100) COLLATE NOCASE,
  jour_naissance int DEFAULT 0, mois_naissance int DEFAULT 0, annee_naissance int DEFAULT 0, age int DEFAULT 0,
  nationalite int DEFAULT 0, taille int DEFAULT 0, team_id int DEFAULT 0, joueur_valeur int DEFAULT 0, moyenne float, blesse int DEFAULT 0,
  aptitude_meneur int DEFAULT 0, aptitude_arriere int DEFAULT 0, aptitude_ailier int DEFAULT 0, aptitude_interieur int DEFAULT 0,
  aptitude_pivot int DEFAULT 0,
  attribut_experience int DEFAULT 0, attribut_cache_regularite int DEFAULT 0, attribut_influence int DEFAULT 0, attribut_placement int DEFAULT 0,
  attribut_sang_froid int DEFAULT 0, attribut_collectif int DEFAULT 0, attribut_explosivite int DEFAULT 0, attribut_acc int DEFAULT 0,
  attribut_puissance int DEFAULT 0, attribut_detente int DEFAULT 0, attribut_endurance int DEFAULT 0, attribut_vitesse int DEFAULT 0,
  attribut_contre int DEFAULT 0, attribut_rebond_def int DEFAULT 0, attribut_rebond_off int DEFAULT 0, attribut_interception int DEFAULT 0,
  attribut_defense_ext int DEFAULT 0, attribut_defense_int int DEFAULT 0, attribut_creation_shoot int DEFAULT 0, attribut_tir_interieur int DEFAULT 0,
  attribut_penetration int DEFAULT 0, attribut_passe int DEFAULT 0, attribut_dribble int DEFAULT 0, attribut_3_points int DEFAULT 0,
  attribut_2_ponts int DEFAULT 0, attribut_lancer_franc int DEFAULT 0,
  cache_motivation int DEFAULT 0, cache_potentiel int DEFAULT 0, cache_frequence_blessure int DEFAULT 0);
CREATE TABLE DYN_contrat (id integer PRIMARY KEY, id_joueur int DEFAULT 0, id_equipe int DEFAULT 0, duree int DEFAULT 0,
  debut_jour int DEFAULT 0, debut_mois int DEFAULT 0, debut_annee int DEFAULT 0, fin_jour int DEFAULT 0, fin_mois int DEFAULT 0,
  fin_annee int DEFAULT 0, salaire int DEFAULT 0, voiture int DEFAULT 0, logement int DEFAULT 0, statut int DEFAULT 0,
  responsabilite int DEFAULT 0, promesse int DEFAULT 0, accepte int DEFAULT 0, emission_jour int DEFAULT 0,
  emission_mois int DEFAULT 0, emission_annee int DEFAULT 0, prime int DEFAULT 0, victoire_championnat int DEFAULT 0,
  victoire_coupe int DEFAULT 0, liberation_non_qualification_europe int DEFAULT 0, augmentation_annuelle int DEFAULT 0,
  clause_liberatoire bigint DEFAULT 0, liberation_relegation int DEFAULT 0);
CREATE TABLE DYN_centre_formation2 (espoir_id integer PRIMARY KEY, id_equipe int DEFAULT 0, annee int DEFAULT 0,
  joueur_nom nvarchar(100) COLLATE NOCASE, joueur_prenom nvarchar(100) COLLATE NOCASE, jour_naissance int DEFAULT 0,
  mois_naissance int DEFAULT 0, annee_naissance int DEFAULT 0, age int DEFAULT 0, nationalite int DEFAULT 0, taille int DEFAULT 0,
  aptitude_meneur int DEFAULT 0, aptitude_arriere int DEFAULT 0, aptitude_ailier int DEFAULT 0, aptitude_interieur int DEFAULT 0,
  aptitude_pivot int DEFAULT 0,
  attribut_experience int DEFAULT 0, attribut_cache_regularite int DEFAULT 0, attribut_influence int DEFAULT 0, attribut_placement int DEFAULT 0,
  attribut_sang_froid int DEFAULT 0, attribut_collectif int DEFAULT 0, attribut_explosivite int DEFAULT 0, attribut_acc int DEFAULT 0,
  attribut_puissance int DEFAULT 0, attribut_detente int DEFAULT 0, attribut_endurance int DEFAULT 0, attribut_vitesse int DEFAULT 0,
  attribut_contre int DEFAULT 0, attribut_rebond_def int DEFAULT 0, attribut_rebond_off int DEFAULT 0, attribut_interception int DEFAULT 0,
  attribut_defense_ext int DEFAULT 0, attribut_defense_int int DEFAULT 0, attribut_creation_shoot int DEFAULT 0, attribut_tir_interieur int DEFAULT 0,
  attribut_penetration int DEFAULT 0, attribut_passe int DEFAULT 0, attribut_dribble int DEFAULT 0, attribut_3_points int DEFAULT 0,
  attribut_2_ponts int DEFAULT 0, attribut_lancer_franc int DEFAULT 0,
  cache_motivation int DEFAULT 0, cache_potentiel int DEFAULT 0, cache_frequence_blessure int DEFAULT 0);
CREATE TABLE DYN_joueur_forme (idj int DEFAULT 0, forme int DEFAULT 0, dernier_physique datetime);
CREATE TABLE DYN_joueur_fatigue (id integer PRIMARY KEY, id_joueur int DEFAULT 0, type int DEFAULT 0, combien int DEFAULT 0,
  duree int DEFAULT 0, debut_jour int DEFAULT 0, debut_mois int DEFAULT 0, debut_annee int DEFAULT 0, type_blessure int DEFAULT 0);
CREATE TABLE DYN_joueur_moral (id_joueur int DEFAULT 0, malus int DEFAULT 0);
CREATE TABLE DYN_historique_blessure (idj int DEFAULT 0, date datetime, duree int DEFAULT 0, type int DEFAULT 0);
CREATE TABLE DYN_selection (id_pays int DEFAULT 0, id_joueur int DEFAULT 0);
CREATE TABLE STA_blessure (id int PRIMARY KEY, jour_mini int DEFAULT 0, jour_max int DEFAULT 0);

CREATE TABLE DYN_calendrier (match_id integer PRIMARY KEY, date datetime, equipe_home int DEFAULT 0, equipe_away int DEFAULT 0,
  competition_id int DEFAULT 0, pays_id int DEFAULT 0, coupe int DEFAULT 0, archives int DEFAULT 0);
CREATE TABLE DYN_resultat (id_match int DEFAULT 0, home_score int DEFAULT 0, away_score int DEFAULT 0);
CREATE TABLE DYN_stat (match_id int DEFAULT 0, joueur_id int DEFAULT 0, equipe_id int DEFAULT 0, minute int DEFAULT 0,
  points int DEFAULT 0, tir_tente int DEFAULT 0, tir_reussi int DEFAULT 0, trois_pts_tente int DEFAULT 0,
  trois_pts_reussi int DEFAULT 0, lf_tente int DEFAULT 0, lf_reussi int DEFAULT 0, rebond_def int DEFAULT 0,
  rebond_off int DEFAULT 0, contre int DEFAULT 0, passe_decisive int DEFAULT 0, interception int DEFAULT 0, faute int DEFAULT 0,
  faute_provoquee int DEFAULT 0, balle_perdue int DEFAULT 0, eval int DEFAULT 0);
-- Moyennes de chaque joueur sur une saison (saison = année de son début en juillet), faites le 1er juillet.
CREATE TABLE DYN_stat_moyenne (joueur_id int DEFAULT 0, saison int DEFAULT 0, matchs int DEFAULT 0, minute float, points float,
  rebonds float, passe_decisive float, interception float, contre float, eval float);
CREATE TABLE DYN_classement (id_equipe int DEFAULT 0, id_champ int DEFAULT 0, victoire int DEFAULT 0, defaite int DEFAULT 0,
  points int DEFAULT 0, rang int DEFAULT 0);
CREATE TABLE DYN_classement_divisions (idt int DEFAULT 0, idl int DEFAULT 0, victoire int DEFAULT 0, defaite int DEFAULT 0,
  points int DEFAULT 0, rang int DEFAULT 0);
CREATE TABLE DYN_playoff_correspondance (id_championnat int DEFAULT 0, tour int DEFAULT 0, idm int DEFAULT 0, match_id int DEFAULT 0,
  conference int DEFAULT 0);

-- Lu par position: arg_id10 est la colonne 14 (frmSaisiesBoutons.3.cs).
CREATE TABLE DYN_evenement (id integer PRIMARY KEY, date_jour int DEFAULT 0, date_mois int DEFAULT 0, date_annee int DEFAULT 0,
  fonction nvarchar(100) COLLATE NOCASE, arg_id int DEFAULT 0, arg_id2 int DEFAULT 0, arg_id3 int DEFAULT 0, arg_id4 int DEFAULT 0,
  arg_id5 int DEFAULT 0, arg_id6 int DEFAULT 0, arg_id7 int DEFAULT 0, arg_id8 int DEFAULT 0, arg_id9 int DEFAULT 0,
  arg_id10 nvarchar(200) COLLATE NOCASE);
CREATE TABLE DYN_messages (id integer PRIMARY KEY, auteur nvarchar(4000) COLLATE NOCASE, sujet nvarchar(4000) COLLATE NOCASE,
  message ntext COLLATE NOCASE, date datetime, type int DEFAULT 0, info_comple int DEFAULT 0, info2 int DEFAULT 0, info3 int DEFAULT 0,
  lu int DEFAULT 0);
CREATE TABLE DYN_info_ligue (info_id integer PRIMARY KEY, ligue_id int DEFAULT 0, type int DEFAULT 0, date datetime,
  info1 int DEFAULT 0, info2 int DEFAULT 0, info3 int DEFAULT 0, info4 int DEFAULT 0, info5 int DEFAULT 0, info6 int DEFAULT 0,
  info7 int DEFAULT 0, info8 int DEFAULT 0, info9 int DEFAULT 0);

CREATE TABLE DYN_systemes (id integer PRIMARY KEY, nom nvarchar(200) COLLATE NOCASE, description ntext COLLATE NOCASE,
  formation_depart int DEFAULT 0, defense int DEFAULT 0, protection int DEFAULT 0, duree int DEFAULT 0, scenario int NOT NULL DEFAULT 0);
CREATE TABLE DYN_equipes_systemes (id_equipe int DEFAULT 0, id_systeme int DEFAULT 0, apprentissage int DEFAULT 0, jour int DEFAULT 0);
CREATE TABLE STA_tactiques (id int PRIMARY KEY, meneur_x int, meneur_y int, arriere_x int, arriere_y int, ailier_x int, ailier_y int,
  interieur_x int, interieur_y int, pivot_x int, pivot_y int, defenseur1_x int, defenseur1_y int, defenseur2_x int, defenseur2_y int,
  defenseur3_x int, defenseur3_y int, defenseur4_x int, defenseur4_y int, defenseur5_x int, defenseur5_y int);
CREATE TABLE DYN_equipe_train (equipe_id int DEFAULT 0, type int DEFAULT 0, heure int DEFAULT 0, quand_jour int DEFAULT 0,
  quand_mois int DEFAULT 0, quand_annee int DEFAULT 0, autre int DEFAULT 0, autre2 int DEFAULT 0);
CREATE TABLE DYN_equipe_session (session_id int DEFAULT 0, joueur_id int DEFAULT 0, type int DEFAULT 0, intensite int DEFAULT 0,
  date_jour int DEFAULT 0, date_mois int DEFAULT 0, date_annee int DEFAULT 0, heure int DEFAULT 0);


-- Le jour de départ et son événement: 'calendrier' fait le calendrier de la saison.
INSERT INTO DYN_date (date_jour,date_mois,date_annee) VALUES
(1,7,2010);
INSERT INTO DYN_param_partie (entrainement_on) VALUES
(1);
INSERT INTO DYN_evenement (id,date_jour,date_mois,date_annee,fonction,arg_id,arg_id2,arg_id3,arg_id4,arg_id5,arg_id6,arg_id7,arg_id8,arg_id9,arg_id10) VALUES
(1,1,7,2010,'calendrier',0,0,0,0,0,0,0,0,0,NULL);

-- Pays (ressources PAYS_<abreviation>, NATION_<abreviation>); seule la France (1) a des championnats.
INSERT INTO DYN_pays (id,nom_pays,abreviation) VALUES
(1,'France','FRA'),
(2,'Espagne','ESP'),
(3,'Italie','ITA'),
(4,'Etats-Unis','USA');

-- Deux divisions de la France (montée et descente entre elles) et la coupe de France (id 3).
INSERT INTO DYN_championnat (id,championnat_pays,nom_ligue,abreviation_championnat,nom_championnat,division,creation,president,abreviation_logo,sous_ligue,joue) VALUES
(1,1,'Ligue Nationale de Basket','PROA','Pro A',1,1987,'Jacques Morel','proa',0,0),
(2,1,'Ligue Nationale de Basket','PROB','Pro B',2,1987,'Jacques Morel','prob',0,0);
INSERT INTO DYN_coupe (id,pays_id,nom_coupe,abreviation_logo) VALUES
(3,1,'Coupe de France','cdf');
INSERT INTO DYN_regles (ligue_id,quart_temps,faute_max,playoff_match) VALUES
(1,10,5,3),
(2,10,5,3);

-- Blessures: toute durée tirée de 1 à 350 jours tombe dans une et une seule plage.
INSERT INTO STA_blessure (id,jour_mini,jour_max) VALUES
(1,1,2),
(2,3,6),
(3,7,13),
(4,14,20),
(5,21,35),
(6,36,60),
(7,61,120),
(8,121,350);

-- Positions de départ des deux formations (id = index de la formation + 1), en pixels du terrain (panier en 34,141).
INSERT INTO STA_tactiques (id,meneur_x,meneur_y,arriere_x,arriere_y,ailier_x,ailier_y,interieur_x,interieur_y,pivot_x,pivot_y,defenseur1_x,defenseur1_y,defenseur2_x,defenseur2_y,defenseur3_x,defenseur3_y,defenseur4_x,defenseur4_y,defenseur5_x,defenseur5_y) VALUES
(1,230,141,170,50,170,232,80,80,70,200,205,141,150,60,150,222,62,90,54,190),
(2,230,141,150,30,150,252,100,100,100,182,205,141,130,40,130,242,78,108,78,174);

-- Systèmes de base, protégés (protection 1); leurs scénarios sont faits le premier jour (scenario 0).
INSERT INTO DYN_systemes (id,nom,description,formation_depart,defense,protection,duree,scenario) VALUES
(1,'Attaque placee','Circulation du ballon autour du meneur face a une defense individuelle.',0,0,1,0,0),
(2,'Jeu interieur','Le ballon va au pivot poste bas.',1,0,1,0,0),
(3,'Attaque de zone','Tirs exterieurs face a une zone 2-3.',0,2,1,0,0);

-- Equipes: 6 en Pro A (1 à 6), 6 en Pro B (7 à 12).
INSERT INTO DYN_equipe (id_equipe,nom_court_equipe,abrev_nom,abrev_logo,pays_id,championnat_id,joue,type_jeu,budget,masse_salariale) VALUES
(1,'Paris','PAR','par',1,1,0,0,6000000,3500000),
(2,'Lyon','LYO','lyo',1,1,0,0,5500000,3150000),
(3,'Marseille','MAR','mar',1,1,0,0,5000000,2800000),
(4,'Lille','LIL','lil',1,1,0,0,4500000,2450000),
(5,'Nantes','NAN','nan',1,1,0,0,4000000,2100000),
(6,'Bordeaux','BOR','bor',1,1,0,0,3500000,1750000),
(7,'Toulouse','TOU','tou',1,2,0,0,2500000,1500000),
(8,'Nice','NIC','nic',1,2,0,0,2350000,1400000),
(9,'Rennes','REN','ren',1,2,0,0,2200000,1300000),
(10,'Dijon','DIJ','dij',1,2,0,0,2050000,1200000),
(11,'Limoges','LIM','lim',1,2,0,0,1900000,1100000),
(12,'Reims','REI','rei',1,2,0,0,1750000,1000000);

-- Un entraîneur par équipe (aucun n'est celui du joueur: attribut_controle_user 0).
INSERT INTO DYN_coach (id,id_coach,nom,prenom,jour_naissance,mois_naissance,annee_naissance,age,nationalite_id,equipe_id,attribut_mental,attribut_formation,attribut_experience,attribut_coaching,attribut_entrainement,attribut_sang_froid,attribut_controle_user,type_jeu) VALUES
(1,0,'Mathieu','Olivier',19,7,1968,42,1,1,11,14,13,16,16,9,0,3),
(2,0,'Garnier','Antoine',25,7,1970,40,1,2,16,13,13,16,11,11,0,2),
(3,0,'Dubois','Maxime',19,1,1964,46,1,3,13,9,16,13,14,13,0,2),
(4,0,'Richard','Thomas',19,1,1969,41,1,4,12,12,10,10,12,11,0,2),
(5,0,'Lefebvre','Tony',9,9,1965,45,1,5,12,11,10,11,13,16,0,4),
(6,0,'Morin','Romain',18,11,1956,54,1,6,14,14,16,11,8,9,0,0),
(7,0,'Bernard','Alain',13,10,1960,50,1,7,16,9,13,8,8,13,0,2),
(8,0,'Bonnet','Tony',27,9,1955,55,1,8,10,10,15,12,16,15,0,2),
(9,0,'Robin','Tony',25,10,1968,42,1,9,14,10,11,14,15,11,0,4),
(10,0,'Francois','Antoine',4,10,1960,50,1,10,14,14,14,9,11,12,0,2),
(11,0,'Michel','Laurent',18,10,1952,58,1,11,10,13,9,12,14,15,0,2),
(12,0,'Roussel','Laurent',12,8,1958,52,1,12,13,15,16,12,8,9,0,1);
INSERT INTO DYN_staff (id_equipe,preparateur_physique) VALUES
(1,2),
(2,1),
(3,3),
(4,5),
(5,1),
(6,2),
(7,5),
(8,2),
(9,2),
(10,2),
(11,1),
(12,2);
INSERT INTO DYN_budget (saison,id_equipe,sponsoring,sponsoring_collectivite,subventions,droits_tv) VALUES
(2010,1,2400000,1200000,1200000,300000),
(2010,2,2200000,1100000,1100000,300000),
(2010,3,2000000,1000000,1000000,300000),
(2010,4,1800000,900000,900000,300000),
(2010,5,1600000,800000,800000,300000),
(2010,6,1400000,700000,700000,300000),
(2010,7,1000000,500000,500000,100000),
(2010,8,940000,470000,470000,100000),
(2010,9,880000,440000,440000,100000),
(2010,10,820000,410000,410000,100000),
(2010,11,760000,380000,380000,100000),
(2010,12,700000,350000,350000,100000);
INSERT INTO DYN_centre_formation (id_equipe,argent) VALUES
(1,300000),
(2,275000),
(3,250000),
(4,225000),
(5,200000),
(6,175000),
(7,150000),
(8,140000),
(9,130000),
(10,120000),
(11,110000),
(12,100000);
INSERT INTO DYN_classement (id_equipe,id_champ,victoire,defaite,points) VALUES
(1,1,0,0,0),
(2,1,0,0,0),
(3,1,0,0,0),
(4,1,0,0,0),
(5,1,0,0,0),
(6,1,0,0,0),
(7,2,0,0,0),
(8,2,0,0,0),
(9,2,0,0,0),
(10,2,0,0,0),
(11,2,0,0,0),
(12,2,0,0,0);

-- Joueurs: 10 par équipe (deux par poste), puis 10 joueurs libres (team_id 0, sans contrat).
INSERT INTO DYN_joueur (joueur_id,joueur_nom,joueur_prenom,jour_naissance,mois_naissance,annee_naissance,age,nationalite,taille,team_id,joueur_valeur,moyenne,blesse,aptitude_meneur,aptitude_arriere,aptitude_ailier,aptitude_interieur,aptitude_pivot,attribut_experience,attribut_cache_regularite,attribut_influence,attribut_placement,attribut_sang_froid,attribut_collectif,attribut_explosivite,attribut_acc,attribut_puissance,attribut_detente,attribut_endurance,attribut_vitesse,attribut_contre,attribut_rebond_def,attribut_rebond_off,attribut_interception,attribut_defense_ext,attribut_defense_int,attribut_creation_shoot,attribut_tir_interieur,attribut_penetration,attribut_passe,attribut_dribble,attribut_3_points,attribut_2_ponts,attribut_lancer_franc,cache_motivation,cache_potentiel,cache_frequence_blessure) VALUES
(1,'Faure','Romain',18,11,1982,27,1,182,1,823000,12.23,0,100,70,40,20,20,12,11,11,14,11,12,14,14,11,13,11,16,10,10,8,11,14,10,12,13,11,17,14,12,14,12,14,12,5),
(2,'Legrand','Tony',5,10,1980,29,1,183,1,778000,12.0,0,100,80,40,20,20,11,12,12,14,12,12,14,14,12,12,10,16,7,8,11,10,10,11,14,14,10,15,16,13,10,12,16,10,6),
(3,'Girard','Julien',7,1,1981,29,1,192,1,937000,12.77,0,80,100,70,30,20,14,13,11,13,13,12,11,11,13,14,11,13,10,15,10,12,13,15,14,15,12,11,15,15,13,13,14,11,14),
(4,'Smith','Marcus',28,12,1990,19,4,192,1,1256000,14.08,0,70,100,70,30,20,12,12,15,16,13,12,12,14,15,16,15,16,13,16,12,16,14,15,14,12,13,13,16,15,16,13,9,9,15),
(5,'Francois','Yannick',16,10,1983,26,1,196,1,755000,11.88,0,40,80,100,60,30,10,14,11,11,12,10,15,11,12,14,11,11,13,14,13,10,11,11,14,10,12,13,10,12,12,12,13,16,12),
(6,'Martin','Mickael',12,8,1990,19,1,197,1,1078000,13.38,0,40,70,100,60,30,11,12,15,14,13,15,14,12,15,14,12,15,12,12,15,15,11,13,12,13,13,12,13,13,17,15,15,14,5),
(7,'Mathieu','Sebastien',1,3,1989,21,1,206,1,793000,12.08,0,20,30,60,100,70,11,14,11,10,11,13,13,14,15,10,10,10,13,13,13,10,11,12,13,14,14,13,9,13,13,11,15,12,4),
(8,'Martin','Julien',14,5,1990,20,1,202,1,762000,11.92,0,20,40,80,100,70,13,11,10,13,11,14,13,11,14,11,13,9,13,12,12,10,12,11,14,13,10,12,10,12,14,12,17,19,16),
(9,'Miller','Marcus',19,7,1988,21,4,214,1,785000,12.04,0,20,20,40,70,100,12,13,13,12,11,10,13,11,17,13,11,11,17,14,15,11,11,11,10,15,13,9,7,10,12,11,12,12,9),
(10,'Perrin','Florent',13,7,1988,21,1,205,1,1275000,14.15,0,20,20,40,70,100,12,16,16,14,14,12,14,12,17,12,15,13,15,19,16,13,14,16,16,15,14,10,13,11,16,13,17,9,16),
(11,'Leroy','Thomas',6,11,1991,18,1,181,2,815000,12.19,0,100,60,30,20,20,12,11,13,12,14,12,14,14,9,13,11,15,11,8,7,11,11,10,14,14,14,14,15,13,14,11,14,9,11),
(12,'Moreau','Fabien',23,9,1988,21,1,184,2,831000,12.27,0,100,70,30,20,20,12,12,14,10,11,14,14,13,11,12,11,13,9,10,10,10,14,10,13,13,13,15,14,15,12,14,9,13,11),
(13,'Michel','Kevin',10,10,1985,24,1,188,2,920000,12.69,0,80,100,70,40,20,13,13,12,11,14,13,13,11,10,13,11,14,11,14,12,14,13,11,14,14,12,13,13,16,13,12,18,8,4),
(14,'Anderson','Derrick',11,11,1991,18,4,193,2,839000,12.31,0,70,100,70,30,20,11,14,10,10,12,14,12,13,13,10,13,14,8,11,10,14,14,11,16,14,11,13,10,15,13,14,12,17,11),
(15,'Garcia','Romain',19,4,1986,24,1,198,2,1127000,13.58,0,40,60,100,80,30,13,12,13,11,11,15,12,14,15,15,12,13,15,11,15,12,13,14,13,14,17,12,15,15,16,15,16,11,5),
(16,'Lopez','Laurent',16,6,1987,23,1,201,2,801000,12.12,0,40,80,100,60,40,12,13,13,12,12,14,11,13,10,12,12,12,11,14,11,12,11,14,11,12,14,11,11,11,14,12,10,13,11),
(17,'Michel','Nicolas',21,3,1980,30,1,200,2,971000,12.92,0,20,40,70,100,70,11,12,15,13,12,11,15,15,14,13,12,12,12,15,17,11,11,12,14,16,13,13,12,12,12,11,14,17,18),
(18,'Roussel','Sebastien',14,7,1988,21,1,206,2,928000,12.73,0,20,30,80,100,60,12,11,14,10,14,13,10,13,12,12,13,12,12,16,14,14,11,12,14,16,14,13,11,13,11,14,16,9,8),
(19,'Brown','Derrick',22,3,1985,25,4,208,2,904000,12.62,0,20,20,30,80,100,14,11,14,14,13,11,13,11,15,12,14,12,15,15,17,10,10,13,13,15,14,10,10,7,11,14,12,16,12),
(20,'Vincent','Romain',21,5,1984,26,1,212,2,971000,12.92,0,20,20,30,80,100,11,13,11,12,13,12,12,12,17,13,14,9,16,15,14,14,15,15,11,16,12,12,11,9,13,14,16,14,7),
(21,'Mercier','Boris',11,3,1982,28,1,187,3,612000,11.08,0,100,80,40,20,20,11,11,10,13,9,9,9,11,10,9,11,12,7,9,10,12,13,12,10,12,10,15,15,14,11,13,8,19,18),
(22,'Richard','Kevin',5,5,1987,23,1,180,3,734000,11.77,0,100,60,40,20,20,10,12,14,10,14,10,12,14,10,10,10,14,11,9,8,13,13,13,11,11,11,15,16,11,11,13,8,15,7),
(23,'Roux','Laurent',23,1,1987,23,1,189,3,848000,12.35,0,80,100,80,30,20,13,14,12,12,14,13,13,11,13,13,10,11,10,12,8,13,14,10,13,14,13,12,12,13,14,14,8,15,16),
(24,'Smith','Mike',10,2,1985,25,4,193,3,1088000,13.42,0,60,100,70,40,20,12,14,14,15,15,14,15,14,14,12,12,12,13,12,11,13,17,11,17,12,11,12,13,16,14,14,17,10,10),
(25,'Moreau','Mickael',12,5,1984,26,1,197,3,1117000,13.54,0,40,60,100,60,40,13,12,15,12,12,11,14,15,11,15,15,11,13,14,15,15,13,15,14,13,16,14,15,11,16,12,17,18,9),
(26,'Lambert','Mickael',6,4,1981,29,1,197,3,998000,13.04,0,30,80,100,80,30,14,13,14,12,12,15,16,11,15,13,12,12,13,14,13,13,11,12,11,11,14,11,11,14,17,15,12,12,11),
(27,'Dubois','Tony',20,1,1981,29,1,202,3,862000,12.42,0,20,30,80,100,60,14,12,10,13,12,11,14,11,15,14,13,9,13,16,15,10,12,14,11,13,10,10,11,14,12,14,17,8,4),
(28,'Martinez','Thomas',10,8,1986,23,1,203,3,619000,11.12,0,20,30,80,100,80,10,9,9,12,12,12,13,9,11,9,11,11,10,11,12,12,12,11,11,14,10,10,11,12,12,13,8,12,13),
(29,'Gonzalez','Sergio',20,10,1990,19,2,211,3,755000,11.88,0,20,20,40,80,100,10,10,13,14,12,10,13,12,14,12,14,9,15,15,14,14,10,13,12,12,12,8,11,10,10,10,11,17,7),
(30,'Clement','Antoine',10,6,1980,30,1,214,3,749000,11.85,0,20,20,30,60,100,10,13,12,10,13,11,12,10,15,11,13,8,16,13,15,11,13,12,14,15,14,9,10,8,10,10,9,8,10),
(31,'Clement','Laurent',16,12,1990,19,1,186,4,575000,10.85,0,100,70,30,20,20,9,10,11,11,11,12,9,9,10,10,13,11,6,9,10,10,11,11,12,12,10,16,14,14,12,9,8,10,18),
(32,'Simon','Laurent',28,9,1980,29,1,189,4,684000,11.5,0,100,70,40,20,20,9,13,9,13,12,12,13,12,11,12,9,12,9,10,10,9,11,10,13,12,13,13,16,14,12,10,16,12,13),
(33,'Petit','Florent',13,7,1986,23,1,196,4,980000,12.96,0,70,100,70,40,20,11,14,13,13,14,13,12,14,13,13,14,13,8,14,12,14,16,10,16,13,13,14,10,16,11,13,15,19,12),
(34,'Brown','Brandon',12,1,1990,20,4,189,4,612000,11.08,0,60,100,70,40,20,9,10,11,10,13,12,13,11,12,9,13,12,7,9,11,9,11,11,15,9,13,12,11,13,11,11,17,18,16),
(35,'Dumont','Cyril',11,7,1985,24,1,201,4,862000,12.42,0,40,60,100,60,30,11,14,10,11,10,10,13,12,11,16,13,13,13,11,11,13,14,13,14,14,14,10,13,14,13,12,17,11,9),
(36,'Guerin','Jerome',23,1,1985,25,1,203,4,1023000,13.15,0,40,60,100,60,30,15,13,14,13,12,11,12,14,14,13,15,11,15,13,11,13,14,11,13,12,13,15,14,15,13,13,18,13,4),
(37,'Roux','Mickael',28,6,1984,26,1,203,4,521000,10.5,0,20,40,80,100,60,10,9,12,9,10,13,13,10,11,13,12,10,9,13,11,11,9,9,9,11,11,8,7,12,10,11,13,10,4),
(38,'Thomas','Boris',4,7,1988,21,1,202,4,879000,12.5,0,20,30,70,100,70,11,13,11,11,13,13,14,14,12,12,12,13,14,15,15,13,11,11,14,15,14,9,8,14,11,12,14,14,9),
(39,'Sanchez','Alex',8,3,1979,31,2,205,4,624000,11.15,0,20,20,40,70,100,12,12,11,9,12,11,10,13,13,13,12,10,14,16,16,10,9,9,10,15,9,7,7,6,13,11,9,17,7),
(40,'Nicolas','Kevin',6,1,1982,28,1,214,4,920000,12.69,0,20,20,40,70,100,13,13,14,15,12,12,11,11,14,11,11,11,14,18,14,11,14,12,12,16,14,13,9,9,11,15,16,11,16),
(41,'Thomas','Pierre',11,5,1982,28,1,190,5,580000,10.88,0,100,80,30,20,20,11,11,10,9,11,11,12,13,11,10,11,11,7,10,7,13,9,12,13,9,12,13,13,10,12,12,17,14,7),
(42,'Blanc','Maxime',12,11,1991,18,1,186,5,612000,11.08,0,100,80,30,20,20,11,9,13,13,11,10,12,10,8,9,13,11,6,9,9,10,12,11,12,9,13,15,16,12,11,13,15,11,13),
(43,'Dumont','Alain',16,3,1981,29,1,192,5,461000,10.08,0,60,100,70,30,20,12,11,11,11,9,11,8,8,10,12,10,8,6,8,9,10,10,11,14,10,10,12,10,13,9,9,11,16,6),
(44,'Wilson','James',27,9,1990,19,4,196,5,606000,11.04,0,80,100,80,30,20,11,11,11,9,13,13,11,11,11,11,11,12,11,9,9,10,15,11,14,12,12,9,9,13,9,9,14,11,17),
(45,'Garnier','Romain',8,12,1987,22,1,196,5,848000,12.35,0,40,70,100,60,40,13,14,14,14,13,12,15,13,12,14,10,10,12,10,11,12,13,14,10,13,12,12,11,12,13,12,18,13,5),
(46,'Bernard','Laurent',7,4,1991,19,1,198,5,823000,12.23,0,40,60,100,70,40,11,12,11,14,11,12,15,14,11,13,12,13,10,14,13,12,12,13,12,10,14,10,12,11,14,12,8,19,9),
(47,'Blanc','Laurent',16,6,1981,29,1,205,5,770000,11.96,0,20,30,70,100,70,13,13,14,13,10,11,13,13,13,14,11,10,10,14,15,11,11,14,11,12,13,10,8,12,10,12,13,16,16),
(48,'Bertrand','Mickael',17,2,1987,23,1,203,5,575000,10.85,0,20,40,70,100,80,10,11,10,9,11,12,9,12,13,12,11,10,13,15,14,10,11,12,9,12,9,9,11,9,9,9,15,18,14),
(49,'Anderson','James',28,6,1989,21,4,211,5,734000,11.77,0,20,20,40,60,100,11,14,13,11,13,11,10,10,14,12,10,10,17,14,14,13,12,11,12,12,13,8,11,6,10,14,18,18,7),
(50,'Clement','Boris',17,10,1983,26,1,210,5,778000,12.0,0,20,20,30,70,100,12,14,10,11,10,10,11,11,16,12,13,10,17,15,15,11,10,13,13,15,12,11,9,7,13,11,8,16,16),
(51,'Mathieu','Boris',7,10,1982,27,1,185,6,807000,12.15,0,100,60,30,20,20,11,14,10,14,14,10,13,14,10,14,13,12,10,10,7,10,13,12,13,13,10,14,17,15,12,11,14,8,7),
(52,'Henry','Sebastien',27,9,1980,29,1,187,6,606000,11.04,0,100,70,40,20,20,13,12,10,10,11,11,10,9,9,10,12,13,8,9,8,11,12,12,11,13,13,15,16,10,9,10,16,15,14),
(53,'Mercier','Florent',26,11,1982,27,1,189,6,430000,9.85,0,70,100,80,40,20,9,9,12,11,9,8,12,11,12,9,10,9,9,11,9,8,10,12,10,8,9,8,8,15,10,8,10,16,10),
(54,'Johnson','Brandon',17,4,1985,25,4,191,6,741000,11.81,0,70,100,70,40,20,12,10,14,10,13,14,12,10,14,12,11,11,8,11,10,10,12,11,14,13,10,13,13,15,11,13,13,13,11),
(55,'Legrand','Thomas',13,11,1982,27,1,202,6,550000,10.69,0,30,60,100,60,40,12,12,8,9,10,12,9,10,10,13,11,12,10,12,11,9,10,11,12,11,14,8,12,9,12,9,11,14,11),
(56,'Perrin','Olivier',17,12,1985,24,1,202,6,749000,11.85,0,40,70,100,80,30,12,10,12,10,13,10,14,13,12,13,12,12,13,11,13,11,10,12,11,10,12,12,13,11,12,14,17,15,15),
(57,'Faure','Sebastien',7,5,1991,19,1,201,6,461000,10.08,0,20,40,70,100,60,8,10,9,8,12,9,12,9,11,10,9,11,12,12,14,9,11,9,12,10,8,8,7,11,12,9,18,9,16),
(58,'Masson','Yannick',21,5,1989,21,1,201,6,726000,11.73,0,20,30,70,100,80,10,13,13,13,10,10,12,11,13,12,13,12,11,14,14,13,11,9,13,15,12,10,10,10,11,10,17,9,5),
(59,'Sanchez','Felipe',7,9,1989,20,2,209,6,807000,12.15,0,20,20,30,70,100,13,11,14,11,12,11,11,11,13,12,11,9,16,14,16,13,14,10,11,16,13,12,9,6,13,14,17,19,12),
(60,'Bertrand','Antoine',17,5,1979,31,1,215,6,482000,10.23,0,20,20,30,60,100,12,12,9,9,11,12,12,12,15,12,9,7,11,12,13,9,8,11,10,10,8,7,8,7,10,10,12,10,5),
(61,'Bernard','Olivier',14,3,1987,23,1,181,7,712000,11.65,0,100,80,30,20,20,10,12,14,11,14,13,10,10,9,13,12,16,8,8,10,10,10,11,14,10,14,14,14,14,12,10,17,17,17),
(62,'Rousseau','Antoine',1,7,1984,26,1,181,7,651000,11.31,0,100,70,30,20,20,12,12,12,11,12,13,9,13,7,11,12,12,10,9,9,10,11,11,10,11,10,14,14,14,13,12,18,14,14),
(63,'Blanc','Julien',13,8,1991,18,1,196,7,663000,11.38,0,80,100,60,30,20,10,11,13,11,12,11,11,10,12,9,13,13,9,13,10,12,14,11,12,10,13,10,10,13,10,13,13,19,13),
(64,'Russo','Matteo',5,11,1984,25,3,192,7,575000,10.85,0,80,100,70,40,20,10,10,11,10,9,10,12,13,9,11,9,10,7,12,8,10,14,11,13,12,13,11,12,16,10,9,18,13,16),
(65,'Clement','Nicolas',15,6,1991,19,1,197,7,527000,10.54,0,30,70,100,60,40,10,9,10,9,11,12,11,12,10,13,9,10,10,12,9,10,9,10,13,12,11,9,13,10,11,9,16,14,6),
(66,'Bonnet','Florent',11,6,1990,20,1,197,7,684000,11.5,0,30,80,100,60,30,11,9,10,10,11,12,13,12,11,13,11,12,13,13,13,9,12,13,9,12,13,12,10,11,12,12,14,11,10),
(67,'David','Florent',10,10,1986,23,1,202,7,527000,10.54,0,20,30,60,100,60,13,10,9,9,10,12,13,11,14,9,12,8,12,15,11,9,10,9,9,11,9,11,8,10,9,11,10,8,15),
(68,'Petit','Olivier',3,5,1988,22,1,205,7,624000,11.15,0,20,40,60,100,60,9,11,12,11,10,11,10,12,11,13,12,8,10,14,13,10,9,13,10,14,13,12,7,11,11,13,17,17,12),
(69,'Davis','Kevin',11,4,1990,20,4,207,7,815000,12.19,0,20,20,40,80,100,10,14,14,10,14,11,14,10,14,10,14,11,14,17,16,13,12,14,14,15,10,9,7,6,14,10,12,18,9),
(70,'Leroy','Antoine',7,11,1981,28,1,213,7,415000,9.73,0,20,20,40,70,100,8,11,8,10,8,9,12,8,15,8,8,8,13,12,15,10,9,11,10,13,12,6,6,5,8,10,14,14,10),
(71,'Garcia','Maxime',24,5,1990,20,1,190,8,381000,9.46,0,100,60,40,20,20,8,9,9,8,9,10,8,9,9,9,9,10,7,9,6,10,11,9,8,9,10,14,11,12,12,11,12,15,12),
(72,'Nicolas','Boris',28,10,1988,21,1,185,8,396000,9.58,0,100,80,30,20,20,11,9,9,11,11,8,8,9,8,10,12,10,9,10,5,9,8,10,9,12,8,11,13,9,9,11,14,9,12),
(73,'Michel','Sebastien',27,2,1990,20,1,193,8,631000,11.19,0,60,100,60,30,20,11,12,12,9,13,13,12,13,9,13,9,13,10,11,9,12,11,12,12,11,10,13,9,12,9,11,17,19,17),
(74,'Ferrari','Gianluca',3,1,1987,23,3,189,8,854000,12.38,0,70,100,60,30,20,14,13,13,12,11,10,10,13,12,14,10,12,10,12,10,14,13,14,16,11,10,14,10,16,14,14,13,15,7),
(75,'Roux','Kevin',20,6,1983,27,1,201,8,612000,11.08,0,40,70,100,70,40,12,12,9,9,9,10,11,10,11,15,12,12,10,9,12,11,11,12,13,11,11,10,11,10,13,12,15,10,11),
(76,'Dumont','Sebastien',17,12,1985,24,1,201,8,562000,10.77,0,40,80,100,60,40,10,8,11,12,8,11,10,12,11,14,9,9,10,10,12,10,11,12,10,12,13,11,9,11,12,12,12,12,13),
(77,'Roux','Florent',1,10,1988,21,1,206,8,527000,10.54,0,20,40,80,100,70,12,11,12,12,10,10,12,11,13,11,9,11,10,10,10,12,8,10,11,12,8,11,9,9,11,9,14,12,14),
(78,'Rousseau','Fabien',24,2,1987,23,1,206,8,332000,9.04,0,20,30,70,100,80,9,11,10,7,8,9,7,10,11,7,10,8,7,10,11,7,10,8,10,10,9,10,6,9,11,10,16,18,15),
(79,'Gomez','Felipe',6,7,1984,25,2,208,8,606000,11.04,0,20,20,30,80,100,10,9,11,9,12,12,10,11,14,12,10,10,13,14,16,13,11,9,10,11,11,10,6,9,11,13,16,15,18),
(80,'Martin','Jerome',3,6,1989,21,1,207,8,637000,11.23,0,20,20,30,80,100,10,9,12,10,13,11,10,13,16,12,10,11,16,16,13,9,10,9,9,12,9,11,9,9,13,10,9,10,10),
(81,'Dumont','Maxime',21,9,1987,22,1,189,9,487000,10.27,0,100,60,40,20,20,12,11,9,11,10,10,12,10,7,9,8,10,9,9,8,12,11,10,10,10,8,15,14,11,10,11,11,14,5),
(82,'Lefebvre','Boris',24,5,1988,22,1,185,9,299000,8.73,0,100,70,30,20,20,10,11,10,8,9,10,8,10,5,8,7,10,7,7,8,8,7,9,9,9,8,11,10,10,7,11,13,17,16),
(83,'Martinez','Mickael',15,1,1981,29,1,195,9,415000,9.73,0,80,100,60,30,20,8,8,12,12,8,10,9,8,10,11,8,9,8,8,6,11,11,11,13,8,12,8,10,13,9,12,14,14,12),
(84,'Ricci','Andrea',5,8,1983,26,3,193,9,575000,10.85,0,70,100,80,40,20,9,13,12,9,11,9,13,13,9,10,10,9,9,13,7,12,11,10,13,9,13,12,10,14,10,12,8,8,12),
(85,'Moreau','Antoine',21,2,1990,20,1,197,9,434000,9.88,0,30,70,100,70,30,8,8,11,10,9,9,10,12,8,12,10,12,10,9,8,10,10,11,8,10,12,11,8,8,14,9,13,9,9),
(86,'Francois','Boris',18,4,1988,22,1,200,9,272000,8.46,0,40,70,100,70,40,8,9,9,7,8,7,11,7,7,11,7,7,7,10,7,8,9,9,8,8,12,8,9,10,9,8,11,8,6),
(87,'Guerin','Nicolas',21,7,1984,25,1,202,9,663000,11.38,0,20,40,70,100,80,9,13,11,10,12,11,10,10,13,13,13,12,10,15,13,12,10,12,10,11,13,8,8,13,12,12,10,16,6),
(88,'Robert','Mickael',22,5,1988,22,1,203,9,430000,9.85,0,20,40,80,100,80,8,9,9,10,9,9,12,10,13,9,9,8,8,12,13,9,10,11,8,11,10,9,8,12,10,10,10,10,9),
(89,'Fernandez','Pau',28,2,1982,28,2,211,9,386000,9.5,0,20,20,40,80,100,8,11,8,11,11,10,11,7,12,9,7,9,13,13,13,10,9,10,10,11,8,5,8,5,9,9,16,12,17),
(90,'Martinez','Laurent',9,1,1984,26,1,206,9,434000,9.88,0,20,20,30,80,100,9,11,11,11,8,8,9,9,12,9,11,9,14,15,12,11,9,10,11,10,9,9,7,6,9,8,18,19,4),
(91,'Faure','Tony',25,3,1991,19,1,185,10,332000,9.04,0,100,80,30,20,20,7,10,11,7,8,9,8,11,5,8,7,11,8,6,6,11,8,9,8,11,9,14,14,12,7,10,12,13,6),
(92,'Lopez','Yannick',24,4,1990,20,1,181,10,562000,10.77,0,100,70,40,20,20,9,9,10,13,10,12,11,10,7,12,11,14,7,7,8,9,13,10,12,11,12,12,15,12,12,12,10,19,7),
(93,'Fontaine','Fabien',8,8,1982,27,1,190,10,349000,9.19,0,70,100,60,30,20,8,11,10,7,11,10,7,7,10,11,8,9,6,9,9,11,9,11,9,10,11,11,7,11,9,7,18,13,12),
(94,'Rodriguez','Jorge',16,10,1980,29,2,196,10,341000,9.12,0,70,100,60,40,20,8,11,11,11,10,9,10,8,7,9,9,7,5,10,5,11,10,7,13,9,9,7,9,13,11,8,15,14,11),
(95,'Fontaine','Sebastien',1,1,1989,21,1,203,10,371000,9.38,0,40,70,100,80,30,7,10,8,8,11,9,9,8,10,11,9,10,11,9,10,11,8,9,7,9,13,9,10,10,9,9,12,8,5),
(96,'Clement','Yannick',23,2,1981,29,1,196,10,341000,9.12,0,40,70,100,80,40,8,10,7,9,11,11,9,7,11,10,10,11,8,8,7,8,9,9,9,7,11,11,9,8,10,9,10,10,8),
(97,'Dupont','Fabien',7,3,1980,30,1,204,10,606000,11.04,0,20,40,60,100,70,13,10,10,13,12,9,13,9,15,10,12,8,11,14,12,11,11,10,11,15,10,12,7,9,11,9,17,15,17),
(98,'Legrand','Romain',26,2,1986,24,1,206,10,493000,10.31,0,20,30,80,100,80,11,12,9,12,8,10,9,11,11,12,11,11,10,10,12,9,11,12,12,14,8,8,7,8,12,8,11,19,13),
(99,'Greco','Marco',5,10,1983,26,3,208,10,295000,8.69,0,20,20,40,70,100,9,7,9,9,8,11,8,10,12,8,7,8,10,12,11,8,8,9,7,12,11,5,4,5,11,7,14,19,7),
(100,'David','Alain',10,1,1990,20,1,211,10,619000,11.12,0,20,20,30,70,100,9,11,10,9,10,13,12,11,15,12,10,10,15,14,16,9,9,12,13,14,13,11,6,5,9,11,18,19,8),
(101,'Faure','Kevin',23,9,1979,30,1,180,11,363000,9.31,0,100,60,30,20,20,10,9,11,9,8,9,11,9,5,8,10,13,8,9,5,10,10,7,7,11,7,14,13,10,10,9,9,19,17),
(102,'Henry','Yannick',5,2,1987,23,1,180,11,337000,9.08,0,100,80,30,20,20,7,10,9,11,10,10,7,9,6,9,11,11,4,7,6,7,11,9,11,9,8,12,14,9,11,8,11,14,5),
(103,'Bernard','Thomas',1,12,1989,20,1,196,11,556000,10.73,0,70,100,60,40,20,11,9,12,12,13,9,12,12,13,10,10,10,7,9,9,11,13,10,11,12,11,10,9,13,11,10,9,13,17),
(104,'Smith','Brandon',3,9,1988,21,4,188,11,533000,10.58,0,60,100,60,40,20,12,10,10,12,8,11,12,9,11,12,12,9,8,10,9,10,10,12,14,8,12,11,9,15,11,8,10,12,11),
(105,'Dubois','Thomas',24,2,1979,31,1,198,11,328000,9.0,0,40,60,100,70,40,9,9,11,9,8,8,8,7,7,9,8,10,8,7,9,8,9,11,9,11,9,11,8,8,13,10,15,18,8),
(106,'Simon','Boris',22,7,1984,25,1,199,11,503000,10.38,0,40,80,100,80,30,9,11,11,12,12,11,12,8,8,12,12,8,9,12,11,10,10,8,9,12,14,8,12,8,13,8,11,15,16),
(107,'Roussel','Julien',25,2,1991,19,1,207,11,499000,10.35,0,20,30,80,100,80,9,11,11,8,11,11,8,11,14,11,9,8,12,12,13,9,9,12,10,14,10,7,7,12,8,12,8,14,5),
(108,'Masson','Romain',21,6,1982,28,1,201,11,420000,9.77,0,20,40,70,100,70,9,9,8,9,12,8,9,9,10,8,10,9,8,14,14,11,8,10,9,11,8,10,9,10,12,10,16,12,10),
(109,'Diaz','Carlos',15,2,1989,21,2,213,11,493000,10.31,0,20,20,40,70,100,12,11,12,8,8,8,11,10,13,9,11,10,14,12,11,11,9,11,9,11,12,10,8,8,11,8,13,15,12),
(110,'Girard','Maxime',4,5,1985,25,1,208,11,345000,9.15,0,20,20,30,60,100,10,11,7,11,10,10,8,11,13,11,9,5,14,12,10,7,7,9,7,12,8,9,4,5,9,9,13,14,16),
(111,'Fournier','Romain',12,2,1987,23,1,190,12,337000,9.08,0,100,80,40,20,20,11,8,10,10,9,11,7,9,5,9,10,13,6,9,4,9,10,9,8,11,7,11,10,10,11,9,17,10,7),
(112,'Legrand','Alain',5,1,1984,26,1,190,12,476000,10.19,0,100,70,40,20,20,8,12,9,12,10,9,9,10,10,10,11,14,8,10,8,8,11,12,9,8,8,15,14,12,9,9,16,12,18),
(113,'Legrand','Laurent',26,4,1988,22,1,195,12,515000,10.46,0,80,100,80,30,20,10,12,12,12,10,9,10,8,10,12,8,11,8,11,8,12,14,8,10,12,9,8,12,15,9,12,8,15,4),
(114,'Davis','James',4,10,1981,28,4,190,12,471000,10.15,0,60,100,70,30,20,10,10,9,12,12,10,10,10,11,10,9,10,6,8,9,11,14,8,12,9,12,8,10,11,11,12,18,16,12),
(115,'Morin','Laurent',12,12,1980,29,1,202,12,539000,10.62,0,40,70,100,80,30,10,9,12,12,9,11,13,12,11,13,12,10,11,8,11,10,8,9,10,9,12,8,12,9,13,12,18,15,13),
(116,'Bonnet','Fabien',7,12,1979,30,1,196,12,337000,9.08,0,40,60,100,80,30,7,10,7,10,10,9,9,10,9,13,10,9,7,8,9,8,8,7,7,11,11,8,11,9,10,9,18,16,8),
(117,'David','Yannick',22,1,1988,22,1,202,12,487000,10.27,0,20,40,70,100,70,10,9,12,12,12,10,11,8,10,10,8,7,9,14,12,12,10,10,8,11,11,10,10,12,9,10,18,12,14),
(118,'Faure','Thomas',5,2,1980,30,1,206,12,515000,10.46,0,20,30,60,100,80,10,12,10,12,9,10,10,9,12,10,12,11,10,11,12,10,12,8,10,12,8,10,9,11,11,11,14,16,12),
(119,'Miller','Brandon',18,9,1991,18,4,213,12,471000,10.15,0,20,20,40,60,100,10,10,8,10,10,10,11,9,15,11,8,9,15,11,12,10,12,11,10,12,10,6,6,4,12,12,12,17,8),
(120,'Mercier','Julien',4,12,1989,20,1,214,12,255000,8.27,0,20,20,30,80,100,9,8,7,9,8,9,6,9,9,10,7,6,9,13,12,9,10,8,7,11,8,4,7,2,10,8,11,19,17),
(121,'Laurent','Jerome',27,5,1983,27,1,188,0,801000,12.12,0,100,80,40,20,20,11,12,14,13,11,14,12,11,11,12,14,15,8,11,11,12,11,11,14,11,10,15,13,14,12,12,15,18,8),
(122,'Moreau','Laurent',20,12,1978,31,1,193,0,430000,9.85,0,70,100,70,40,20,11,8,11,8,9,9,8,12,8,12,9,11,6,11,9,12,10,10,13,8,9,10,10,12,11,9,16,9,18),
(123,'Bonnet','Pierre',12,8,1990,19,1,198,0,839000,12.31,0,40,70,100,80,40,10,12,13,13,12,14,13,10,11,14,12,11,11,11,10,11,13,11,14,13,16,12,14,10,15,14,10,12,18),
(124,'Lambert','Julien',15,2,1986,24,1,204,0,466000,10.12,0,20,30,80,100,60,10,11,8,12,10,8,9,9,10,12,12,10,12,13,11,12,11,8,9,12,8,10,7,10,10,9,12,14,10),
(125,'Leroy','Laurent',1,6,1986,24,1,214,0,592000,10.96,0,20,20,40,80,100,13,9,12,11,13,10,10,11,12,12,11,9,15,16,14,10,9,9,9,14,13,10,6,6,9,12,12,18,10),
(126,'Rodriguez','Felipe',24,2,1982,28,2,187,0,785000,12.04,0,100,70,40,20,20,10,13,10,14,13,10,12,14,11,10,13,15,10,12,9,13,10,11,13,11,13,17,13,12,12,12,18,8,18),
(127,'Roux','Pierre',23,7,1987,22,1,191,0,349000,9.19,0,80,100,60,30,20,8,7,10,11,10,10,10,8,8,8,11,9,9,8,8,11,9,7,11,8,10,10,9,13,8,8,11,14,9),
(128,'Colombo','Stefano',23,9,1987,22,3,202,0,624000,11.15,0,40,70,100,60,40,10,13,11,9,10,12,12,10,13,13,11,11,9,11,10,10,11,13,10,11,15,11,10,10,12,12,16,17,16),
(129,'Dupont','Cyril',13,9,1987,22,1,204,0,425000,9.81,0,20,30,70,100,70,11,11,8,10,8,8,11,12,10,8,8,7,11,12,10,9,10,8,10,14,10,8,7,11,11,12,8,17,5),
(130,'Anderson','Marcus',21,5,1990,20,4,208,0,637000,11.23,0,20,20,40,80,100,13,11,13,10,11,12,11,9,13,12,9,8,16,14,15,10,11,9,10,15,12,11,6,5,13,13,9,10,9);

-- Contrats en cours (accepte 4) des joueurs des équipes.
INSERT INTO DYN_contrat (id_joueur,id_equipe,duree,debut_jour,debut_mois,debut_annee,fin_jour,fin_mois,fin_annee,salaire,voiture,logement,statut,responsabilite,promesse,accepte,emission_jour,emission_mois,emission_annee,prime,victoire_championnat,victoire_coupe,liberation_non_qualification_europe,augmentation_annuelle,clause_liberatoire,liberation_relegation) VALUES
(1,1,12,1,7,2010,30,6,2011,5300,1,1,2,1,3,4,1,6,2010,0,20000,10000,0,0,0,0),
(2,1,24,1,7,2010,30,6,2012,5000,0,0,3,1,2,4,1,6,2010,0,10000,5000,0,1,1556000,1),
(3,1,36,1,7,2009,30,6,2012,6000,1,1,2,2,3,4,1,6,2009,0,20000,10000,0,0,1874000,0),
(4,1,24,1,7,2010,30,6,2012,8100,1,1,1,3,5,4,1,6,2010,0,20000,10000,0,1,2512000,0),
(5,1,36,1,7,2009,30,6,2012,4800,0,0,3,2,2,4,1,6,2009,0,10000,5000,0,1,1510000,1),
(6,1,24,1,7,2009,30,6,2011,6900,1,1,1,3,5,4,1,6,2009,0,20000,10000,0,3,2156000,0),
(7,1,36,1,7,2010,30,6,2013,5100,1,1,2,2,3,4,1,6,2010,0,20000,10000,0,2,1586000,0),
(8,1,24,1,7,2010,30,6,2012,4900,0,0,3,2,2,4,1,6,2010,0,10000,5000,0,2,1524000,1),
(9,1,36,1,7,2010,30,6,2013,5000,1,1,2,2,3,4,1,6,2010,0,20000,10000,0,2,1570000,0),
(10,1,24,1,7,2009,30,6,2011,8200,1,1,1,3,5,4,1,6,2009,0,20000,10000,0,2,2550000,0),
(11,2,24,1,7,2009,30,6,2011,5200,1,1,2,1,3,4,1,6,2009,0,20000,10000,0,3,1630000,0),
(12,2,24,1,7,2009,30,6,2011,5300,1,1,2,1,3,4,1,6,2009,0,20000,10000,0,2,1662000,0),
(13,2,24,1,7,2009,30,6,2011,5900,1,1,2,2,3,4,1,6,2009,0,20000,10000,0,2,1840000,0),
(14,2,36,1,7,2009,30,6,2012,5400,1,1,2,2,3,4,1,6,2009,0,20000,10000,0,0,1678000,0),
(15,2,36,1,7,2009,30,6,2012,7200,1,1,1,3,5,4,1,6,2009,0,20000,10000,0,3,2254000,0),
(16,2,24,1,7,2009,30,6,2011,5100,1,1,2,2,3,4,1,6,2009,0,20000,10000,0,3,1602000,0),
(17,2,36,1,7,2009,30,6,2012,6200,1,1,2,3,3,4,1,6,2009,0,20000,10000,0,2,1942000,0),
(18,2,36,1,7,2009,30,6,2012,5900,1,1,2,2,3,4,1,6,2009,0,20000,10000,0,3,1856000,0),
(19,2,36,1,7,2010,30,6,2013,5800,1,1,2,2,3,4,1,6,2010,0,20000,10000,0,1,1808000,0),
(20,2,12,1,7,2010,30,6,2011,6200,1,1,2,3,3,4,1,6,2010,0,20000,10000,0,3,0,0),
(21,3,24,1,7,2009,30,6,2011,3900,0,0,3,1,2,4,1,6,2009,0,10000,5000,0,1,1224000,1),
(22,3,36,1,7,2010,30,6,2013,4700,0,0,3,1,2,4,1,6,2010,0,10000,5000,0,3,1468000,1),
(23,3,36,1,7,2009,30,6,2012,5400,1,1,2,2,3,4,1,6,2009,0,20000,10000,0,2,1696000,0),
(24,3,24,1,7,2009,30,6,2011,7000,1,1,1,3,5,4,1,6,2009,0,20000,10000,0,1,2176000,0),
(25,3,24,1,7,2009,30,6,2011,7200,1,1,1,3,5,4,1,6,2009,0,20000,10000,0,0,2234000,0),
(26,3,24,1,7,2009,30,6,2011,6400,1,1,1,3,5,4,1,6,2009,0,20000,10000,0,0,1996000,0),
(27,3,36,1,7,2009,30,6,2012,5500,1,1,2,2,3,4,1,6,2009,0,20000,10000,0,0,1724000,0),
(28,3,12,1,7,2010,30,6,2011,4000,0,0,3,2,2,4,1,6,2010,0,10000,5000,0,0,0,1),
(29,3,36,1,7,2010,30,6,2013,4800,0,0,3,2,2,4,1,6,2010,0,10000,5000,0,2,1510000,1),
(30,3,36,1,7,2009,30,6,2012,4800,0,0,3,2,2,4,1,6,2009,0,10000,5000,0,2,1498000,1),
(31,4,36,1,7,2009,30,6,2012,3700,0,0,4,1,0,4,1,6,2009,0,10000,5000,0,3,1150000,1),
(32,4,36,1,7,2009,30,6,2012,4400,0,0,3,1,2,4,1,6,2009,0,10000,5000,0,2,1368000,1),
(33,4,12,1,7,2010,30,6,2011,6300,1,1,2,3,3,4,1,6,2010,0,20000,10000,0,2,0,0),
(34,4,24,1,7,2010,30,6,2012,3900,0,0,3,2,2,4,1,6,2010,0,10000,5000,0,1,1224000,1),
(35,4,36,1,7,2010,30,6,2013,5500,1,1,2,2,3,4,1,6,2010,0,20000,10000,0,1,1724000,0),
(36,4,36,1,7,2010,30,6,2013,6600,1,1,1,3,5,4,1,6,2010,0,20000,10000,0,2,2046000,0),
(37,4,36,1,7,2010,30,6,2013,3300,0,0,4,2,0,4,1,6,2010,0,10000,5000,0,3,1042000,1),
(38,4,12,1,7,2010,30,6,2011,5600,1,1,2,2,3,4,1,6,2010,0,20000,10000,0,3,0,0),
(39,4,12,1,7,2010,30,6,2011,4000,0,0,3,2,2,4,1,6,2010,0,10000,5000,0,3,0,1),
(40,4,24,1,7,2010,30,6,2012,5900,1,1,2,3,3,4,1,6,2010,0,20000,10000,0,3,1840000,0),
(41,5,24,1,7,2009,30,6,2011,3700,0,0,4,1,0,4,1,6,2009,0,10000,5000,0,2,1160000,1),
(42,5,24,1,7,2009,30,6,2011,3900,0,0,3,1,2,4,1,6,2009,0,10000,5000,0,3,1224000,1),
(43,5,36,1,7,2009,30,6,2012,3000,0,0,4,2,0,4,1,6,2009,0,10000,5000,0,1,922000,1),
(44,5,12,1,7,2010,30,6,2011,3900,0,0,3,2,2,4,1,6,2010,0,10000,5000,0,1,0,1),
(45,5,36,1,7,2009,30,6,2012,5400,1,1,2,3,3,4,1,6,2009,0,20000,10000,0,2,1696000,0),
(46,5,36,1,7,2010,30,6,2013,5300,1,1,2,3,3,4,1,6,2010,0,20000,10000,0,3,1646000,0),
(47,5,24,1,7,2009,30,6,2011,4900,0,0,3,2,2,4,1,6,2009,0,10000,5000,0,1,1540000,1),
(48,5,36,1,7,2009,30,6,2012,3700,0,0,4,2,0,4,1,6,2009,0,10000,5000,0,2,1150000,1),
(49,5,24,1,7,2010,30,6,2012,4700,0,0,3,2,2,4,1,6,2010,0,10000,5000,0,0,1468000,1),
(50,5,36,1,7,2009,30,6,2012,5000,0,0,3,3,2,4,1,6,2009,0,10000,5000,0,0,1556000,1),
(51,6,24,1,7,2010,30,6,2012,5200,1,1,2,1,3,4,1,6,2010,0,20000,10000,0,1,1614000,0),
(52,6,24,1,7,2010,30,6,2012,3900,0,0,3,1,2,4,1,6,2010,0,10000,5000,0,3,1212000,1),
(53,6,24,1,7,2010,30,6,2012,2800,0,0,4,2,0,4,1,6,2010,0,10000,5000,0,1,860000,1),
(54,6,12,1,7,2010,30,6,2011,4800,0,0,3,3,2,4,1,6,2010,0,10000,5000,0,1,0,1),
(55,6,36,1,7,2009,30,6,2012,3500,0,0,4,2,0,4,1,6,2009,0,10000,5000,0,1,1100000,1),
(56,6,12,1,7,2010,30,6,2011,4800,0,0,3,3,2,4,1,6,2010,0,10000,5000,0,0,0,1),
(57,6,36,1,7,2009,30,6,2012,3000,0,0,4,2,0,4,1,6,2009,0,10000,5000,0,1,922000,1),
(58,6,24,1,7,2009,30,6,2011,4700,0,0,3,2,2,4,1,6,2009,0,10000,5000,0,2,1452000,1),
(59,6,24,1,7,2010,30,6,2012,5200,1,1,2,3,3,4,1,6,2010,0,20000,10000,0,1,1614000,0),
(60,6,24,1,7,2010,30,6,2012,3100,0,0,4,2,0,4,1,6,2010,0,10000,5000,0,3,964000,1),
(61,7,36,1,7,2010,30,6,2013,4600,0,0,3,1,2,4,1,6,2010,0,10000,5000,0,2,1424000,0),
(62,7,36,1,7,2009,30,6,2012,4200,0,0,3,1,2,4,1,6,2009,0,10000,5000,0,2,1302000,0),
(63,7,12,1,7,2010,30,6,2011,4200,0,0,3,3,2,4,1,6,2010,0,10000,5000,0,2,0,0),
(64,7,36,1,7,2009,30,6,2012,3700,0,0,4,2,0,4,1,6,2009,0,10000,5000,0,2,1150000,0),
(65,7,36,1,7,2010,30,6,2013,3400,0,0,4,2,0,4,1,6,2010,0,10000,5000,0,1,1054000,0),
(66,7,24,1,7,2009,30,6,2011,4400,0,0,3,3,2,4,1,6,2009,0,10000,5000,0,0,1368000,0),
(67,7,24,1,7,2010,30,6,2012,3400,0,0,4,2,0,4,1,6,2010,0,10000,5000,0,3,1054000,0),
(68,7,12,1,7,2010,30,6,2011,4000,0,0,3,2,2,4,1,6,2010,0,10000,5000,0,0,0,0),
(69,7,24,1,7,2009,30,6,2011,5200,1,1,2,3,3,4,1,6,2009,0,20000,10000,0,1,1630000,0),
(70,7,24,1,7,2010,30,6,2012,2700,0,0,4,2,0,4,1,6,2010,0,10000,5000,0,1,830000,0),
(71,8,24,1,7,2009,30,6,2011,2400,0,0,4,1,0,4,1,6,2009,0,10000,5000,0,0,762000,0),
(72,8,12,1,7,2010,30,6,2011,2500,0,0,4,1,0,4,1,6,2010,0,10000,5000,0,3,0,0),
(73,8,24,1,7,2010,30,6,2012,4000,0,0,3,3,2,4,1,6,2010,0,10000,5000,0,2,1262000,0),
(74,8,24,1,7,2009,30,6,2011,5500,1,1,2,3,3,4,1,6,2009,0,20000,10000,0,0,1708000,0),
(75,8,24,1,7,2010,30,6,2012,3900,0,0,3,2,2,4,1,6,2010,0,10000,5000,0,2,1224000,0),
(76,8,24,1,7,2009,30,6,2011,3600,0,0,4,2,0,4,1,6,2009,0,10000,5000,0,3,1124000,0),
(77,8,12,1,7,2010,30,6,2011,3400,0,0,4,2,0,4,1,6,2010,0,10000,5000,0,2,0,0),
(78,8,36,1,7,2009,30,6,2012,2100,0,0,4,2,0,4,1,6,2009,0,10000,5000,0,3,664000,0),
(79,8,12,1,7,2010,30,6,2011,3900,0,0,3,2,2,4,1,6,2010,0,10000,5000,0,1,0,0),
(80,8,36,1,7,2009,30,6,2012,4100,0,0,3,3,2,4,1,6,2009,0,10000,5000,0,3,1274000,0),
(81,9,36,1,7,2009,30,6,2012,3100,0,0,4,1,0,4,1,6,2009,0,10000,5000,0,3,974000,0),
(82,9,24,1,7,2009,30,6,2011,1900,0,0,4,1,0,4,1,6,2009,0,10000,5000,0,0,598000,0),
(83,9,36,1,7,2009,30,6,2012,2700,0,0,4,2,0,4,1,6,2009,0,10000,5000,0,3,830000,0),
(84,9,12,1,7,2010,30,6,2011,3700,0,0,4,3,0,4,1,6,2010,0,10000,5000,0,0,0,0),
(85,9,24,1,7,2009,30,6,2011,2800,0,0,4,3,0,4,1,6,2009,0,10000,5000,0,1,868000,0),
(86,9,24,1,7,2009,30,6,2011,1700,0,0,4,2,0,4,1,6,2009,0,10000,5000,0,2,544000,0),
(87,9,12,1,7,2010,30,6,2011,4200,0,0,3,3,2,4,1,6,2010,0,10000,5000,0,1,0,0),
(88,9,24,1,7,2009,30,6,2011,2800,0,0,4,2,0,4,1,6,2009,0,10000,5000,0,3,860000,0),
(89,9,24,1,7,2010,30,6,2012,2500,0,0,4,2,0,4,1,6,2010,0,10000,5000,0,3,772000,0),
(90,9,24,1,7,2010,30,6,2012,2800,0,0,4,2,0,4,1,6,2010,0,10000,5000,0,1,868000,0),
(91,10,36,1,7,2009,30,6,2012,2100,0,0,4,1,0,4,1,6,2009,0,10000,5000,0,0,664000,0),
(92,10,36,1,7,2010,30,6,2013,3600,0,0,4,1,0,4,1,6,2010,0,10000,5000,0,0,1124000,0),
(93,10,12,1,7,2010,30,6,2011,2200,0,0,4,2,0,4,1,6,2010,0,10000,5000,0,0,0,0),
(94,10,36,1,7,2009,30,6,2012,2200,0,0,4,2,0,4,1,6,2009,0,10000,5000,0,3,682000,0),
(95,10,36,1,7,2010,30,6,2013,2400,0,0,4,2,0,4,1,6,2010,0,10000,5000,0,3,742000,0),
(96,10,36,1,7,2009,30,6,2012,2200,0,0,4,2,0,4,1,6,2009,0,10000,5000,0,1,682000,0),
(97,10,24,1,7,2009,30,6,2011,3900,0,0,3,3,2,4,1,6,2009,0,10000,5000,0,2,1212000,0),
(98,10,24,1,7,2010,30,6,2012,3200,0,0,4,3,0,4,1,6,2010,0,10000,5000,0,3,986000,0),
(99,10,36,1,7,2009,30,6,2012,1900,0,0,4,2,0,4,1,6,2009,0,10000,5000,0,3,590000,0),
(100,10,24,1,7,2009,30,6,2011,4000,0,0,3,3,2,4,1,6,2009,0,10000,5000,0,2,1238000,0),
(101,11,36,1,7,2010,30,6,2013,2300,0,0,4,1,0,4,1,6,2010,0,10000,5000,0,1,726000,0),
(102,11,24,1,7,2010,30,6,2012,2200,0,0,4,1,0,4,1,6,2010,0,10000,5000,0,1,674000,0),
(103,11,36,1,7,2010,30,6,2013,3600,0,0,4,3,0,4,1,6,2010,0,10000,5000,0,3,1112000,0),
(104,11,36,1,7,2010,30,6,2013,3400,0,0,4,3,0,4,1,6,2010,0,10000,5000,0,2,1066000,0),
(105,11,24,1,7,2009,30,6,2011,2100,0,0,4,2,0,4,1,6,2009,0,10000,5000,0,0,656000,0),
(106,11,36,1,7,2010,30,6,2013,3200,0,0,4,3,0,4,1,6,2010,0,10000,5000,0,0,1006000,0),
(107,11,24,1,7,2009,30,6,2011,3200,0,0,4,2,0,4,1,6,2009,0,10000,5000,0,0,998000,0),
(108,11,36,1,7,2009,30,6,2012,2700,0,0,4,2,0,4,1,6,2009,0,10000,5000,0,2,840000,0),
(109,11,24,1,7,2010,30,6,2012,3200,0,0,4,2,0,4,1,6,2010,0,10000,5000,0,0,986000,0),
(110,11,36,1,7,2010,30,6,2013,2200,0,0,4,2,0,4,1,6,2010,0,10000,5000,0,2,690000,0),
(111,12,24,1,7,2010,30,6,2012,2200,0,0,4,1,0,4,1,6,2010,0,10000,5000,0,1,674000,0),
(112,12,12,1,7,2010,30,6,2011,3100,0,0,4,1,0,4,1,6,2010,0,10000,5000,0,0,0,0),
(113,12,36,1,7,2009,30,6,2012,3300,0,0,4,3,0,4,1,6,2009,0,10000,5000,0,0,1030000,0),
(114,12,36,1,7,2009,30,6,2012,3000,0,0,4,2,0,4,1,6,2009,0,10000,5000,0,2,942000,0),
(115,12,36,1,7,2010,30,6,2013,3500,0,0,4,3,0,4,1,6,2010,0,10000,5000,0,2,1078000,0),
(116,12,36,1,7,2010,30,6,2013,2200,0,0,4,2,0,4,1,6,2010,0,10000,5000,0,2,674000,0),
(117,12,24,1,7,2009,30,6,2011,3100,0,0,4,2,0,4,1,6,2009,0,10000,5000,0,3,974000,0),
(118,12,36,1,7,2010,30,6,2013,3300,0,0,4,3,0,4,1,6,2010,0,10000,5000,0,2,1030000,0),
(119,12,36,1,7,2010,30,6,2013,3000,0,0,4,2,0,4,1,6,2010,0,10000,5000,0,3,942000,0),
(120,12,24,1,7,2010,30,6,2012,1600,0,0,4,2,0,4,1,6,2010,0,10000,5000,0,3,510000,0);

-- Espoirs des centres de formation (annee: année de formation; en 3e année ils passent pros le 15 juillet).
INSERT INTO DYN_centre_formation2 (id_equipe,annee,joueur_nom,joueur_prenom,jour_naissance,mois_naissance,annee_naissance,age,nationalite,taille,aptitude_meneur,aptitude_arriere,aptitude_ailier,aptitude_interieur,aptitude_pivot,attribut_experience,attribut_cache_regularite,attribut_influence,attribut_placement,attribut_sang_froid,attribut_collectif,attribut_explosivite,attribut_acc,attribut_puissance,attribut_detente,attribut_endurance,attribut_vitesse,attribut_contre,attribut_rebond_def,attribut_rebond_off,attribut_interception,attribut_defense_ext,attribut_defense_int,attribut_creation_shoot,attribut_tir_interieur,attribut_penetration,attribut_passe,attribut_dribble,attribut_3_points,attribut_2_ponts,attribut_lancer_franc,cache_motivation,cache_potentiel,cache_frequence_blessure) VALUES
(1,2,'Francois','Nicolas',15,3,1993,17,1,209,20,20,30,80,100,7,8,10,8,9,10,9,7,13,7,8,8,13,12,14,7,10,8,7,12,11,9,4,5,9,7,9,18,7),
(1,3,'Girard','Boris',5,7,1994,15,1,195,40,70,100,60,40,8,9,8,7,9,8,9,6,7,8,7,10,6,9,10,9,8,6,6,7,10,8,10,6,8,9,8,18,8),
(2,3,'Girard','Romain',4,8,1992,17,1,201,40,80,100,60,40,6,9,9,6,7,5,6,8,9,7,7,5,6,6,6,6,5,9,6,6,11,5,9,9,8,6,13,13,16),
(2,3,'Masson','Tony',17,4,1993,17,1,202,20,40,80,100,80,8,9,9,8,8,10,7,10,8,10,6,6,6,9,11,10,8,9,7,11,10,5,6,7,6,6,14,19,6),
(3,1,'Blanc','Mickael',21,12,1993,16,1,188,100,70,40,20,20,10,10,9,6,7,7,6,9,6,9,10,11,7,7,7,9,8,6,6,9,6,10,11,9,10,8,14,19,15),
(3,3,'Petit','Tony',1,1,1992,18,1,199,30,60,100,80,40,9,6,7,5,6,7,7,6,6,10,7,5,9,5,7,7,5,6,7,9,8,7,6,6,8,7,11,17,16),
(4,2,'Mathieu','Laurent',28,10,1992,17,1,201,40,70,100,80,30,6,8,8,7,10,8,7,6,6,11,6,10,10,9,6,8,9,10,9,9,10,9,10,8,9,10,16,14,7),
(4,3,'Dumont','Pierre',7,6,1994,16,1,189,70,100,80,40,20,7,7,9,5,9,8,9,5,8,5,5,9,6,8,4,8,7,6,9,7,7,6,6,8,6,7,14,15,8),
(5,3,'Dubois','Pierre',11,8,1992,17,1,213,20,20,40,80,100,11,10,8,8,8,9,11,10,12,9,7,7,10,11,11,8,11,8,7,11,11,7,7,7,8,7,17,16,5),
(5,3,'Chevalier','Kevin',16,3,1992,18,1,200,40,60,100,70,40,9,9,6,6,6,8,8,5,5,10,8,8,6,9,8,6,6,8,6,8,7,6,9,5,7,5,13,18,16),
(6,1,'Clement','Kevin',5,7,1994,15,1,212,20,20,30,80,100,8,10,9,11,9,9,8,11,14,7,8,9,14,14,10,8,9,10,8,13,11,9,6,5,8,10,16,17,16),
(6,3,'Martin','Sebastien',6,2,1993,17,1,189,60,100,60,40,20,10,8,8,9,8,8,9,9,7,6,9,8,5,6,7,6,8,7,11,10,7,9,6,13,8,8,14,16,18),
(7,2,'Vincent','Tony',10,1,1992,18,1,211,20,20,40,70,100,7,8,9,9,7,9,10,10,11,10,7,6,9,12,10,9,6,8,6,10,6,6,6,2,6,6,11,13,12),
(7,3,'Roussel','Romain',16,7,1992,17,1,214,20,20,30,70,100,7,9,10,8,8,6,7,10,12,7,7,7,10,9,11,6,6,10,9,9,10,6,3,2,8,6,13,16,16),
(8,3,'Chevalier','Thomas',13,9,1992,17,1,190,100,60,40,20,20,8,11,7,7,11,10,7,11,7,11,11,11,6,5,7,9,8,9,9,10,8,13,13,12,7,9,14,13,16),
(8,3,'Mathieu','Pierre',12,8,1994,15,1,201,20,40,70,100,60,6,6,6,8,9,6,7,8,9,6,7,9,10,8,12,7,10,8,8,11,7,7,5,8,6,6,11,18,15),
(9,1,'David','Tony',7,11,1992,17,1,196,30,60,100,80,40,7,9,9,9,6,10,8,9,7,11,7,6,9,9,6,10,10,9,7,8,9,7,7,10,9,8,10,13,11),
(9,3,'Masson','Jerome',6,1,1993,17,1,202,20,40,70,100,80,6,9,6,9,6,9,6,6,9,8,9,9,8,10,12,10,6,8,10,12,6,9,5,6,6,10,9,14,11),
(10,2,'Simon','Pierre',10,7,1992,17,1,214,20,20,30,70,100,11,7,9,9,10,7,10,11,13,10,11,7,10,14,14,11,8,10,8,13,7,7,8,4,8,9,14,18,4),
(10,3,'Guerin','Florent',21,8,1994,15,1,181,100,80,30,20,20,6,8,10,10,6,7,6,8,4,10,9,11,6,8,4,6,7,8,9,8,6,10,11,11,8,10,16,15,7),
(11,3,'Nicolas','Alain',23,4,1992,18,1,205,20,40,80,100,70,5,8,7,8,6,6,6,9,11,5,5,8,7,9,10,6,7,7,6,8,8,5,6,5,5,5,13,19,8),
(11,3,'Garcia','Pierre',17,10,1994,15,1,195,80,100,70,30,20,7,6,7,8,10,8,7,7,8,7,7,9,6,8,4,8,9,10,8,7,6,6,9,11,6,7,16,18,11),
(12,1,'Morel','Olivier',18,5,1993,17,1,204,20,30,80,100,60,7,6,9,7,6,9,6,8,12,8,7,8,10,9,9,8,10,10,8,9,7,5,7,9,6,10,12,16,14),
(12,3,'Lefebvre','Florent',1,8,1992,17,1,195,80,100,70,40,20,7,7,7,10,8,9,10,9,10,10,10,8,5,11,5,10,9,9,9,9,9,7,10,11,10,7,9,14,11);

COMMIT;
