-- Base des systèmes de jeu (SYSTEMES.sdf): les scénarios de chaque système de DYN_systemes (base du jeu).
-- Une ligne par scénario (frmSaisiesBoutons.2.cs compte les lignes d'un système: son NbScenario).
-- Un scénario est tiré du fichier du système (tactiques/systemes/<nom>.xml) pour la défense qu'il affronte:
--  maximum: la dernière image du ballon; debut_x, debut_y, fin_x, fin_y: le tir (comme l'élément Fin du fichier);
--  images: les images du scénario dans l'ordre, séparées par ';', chacune de 38 entiers séparés par ',' dans l'ordre
--  des enfants d'un élément milliseconde: x, y, action, info de l'attaquant 1 à 5; x, y, porteur du ballon; x, y, info du défenseur 1 à 5.
-- Vide au départ: les systèmes dont scenario vaut 0 reçoivent les leurs au jour suivant (creation_scenario).
CREATE TABLE Infos_scenarios (id integer PRIMARY KEY, id_systeme int DEFAULT 0, numero int DEFAULT 0, defense int DEFAULT 0,
  maximum int DEFAULT 0, debut_x int DEFAULT 0, debut_y int DEFAULT 0, fin_x int DEFAULT 0, fin_y int DEFAULT 0, images ntext);
