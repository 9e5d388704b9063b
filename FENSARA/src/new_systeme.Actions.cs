/*
 * Button handlers for the play editor that add timed steps to player tracks: a drive to the
 * basket, a shot, a screen hold, and the pickers that ask for a wait time. Each track is a set of
 * parallel arrays read at a cursor, with encours for attackers and for Joueurs[0], which these
 * handlers use for the ball, and encoursD for the matched defender. Every cursor is pinned at 399,
 * and attacker slots are filled only when their Action is still 0. The Action values link the
 * handlers: a screen writes 12, which the drive's defender loops look for, and a shot writes 4 and
 * a drive 6, which stop both the drive and the shot handlers from starting again at that step.
 * When the tracks are written, each handler saves data through the Update_xml_ methods, resets the
 * prompt and bonus panel, moves trackBar1 to the player's cursor and calls RemplirTableau.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using System.Data.SqlClient;

namespace FENSARA
{
    public partial class new_systeme
    {
        /// <summary>
        /// Records a drive. The carrier's track is extended in straight steps toward a point near
        /// the basket, and the ball follows it. Then defenders are moved: with Facea below 2, the
        /// chosen player's defender waits and then runs to a rebound spot; with higher Facea, all
        /// five run to zone spots around the ball. End points and UI are refreshed last.
        /// </summary>
        private void Penetration_Tir(object sender, EventArgs e)
        {
            // Action 4 is written by Action_Tir and 6 by this handler. A player whose current step
            // is already a shot or a drive therefore cannot start another one from it, and the
            // handler does nothing at all in that case.
            if (Joueurs[JoueurChoisi].Action[Joueurs[JoueurChoisi].encours] != 4
                && Joueurs[JoueurChoisi].Action[Joueurs[JoueurChoisi].encours] != 6)
            {
                //Coordonnees post panier
                int xfin = 49;
                // The seed is the tick count cast to int. Next(-10,10) excludes its upper bound,
                // so the target y lies between 124 and 143.
                Random random = new Random((int)DateTime.Now.Ticks);
                int yfin = 134 + random.Next(-10,10);
                // v is the distance covered per step along a path. It turns path length into step
                // count and is reused unchanged for the defender runs below.
                double v = 4.833333333;
                int xdebut = 0;
                int ydebut = 0;
                int xdebutjoueurD = 0;
                int ydebutjoueurD = 0;
                int ActiondebutBalle = 0;
                int InfodebutBalle = 0;
                int ActiondebutjoueurD = 0;
                int InfodebutjoueurD = 0;
                int xfinjoueurD = 0;
                int yfinjoueurD = 0;

                // ActiondebutjoueurD is set to 6 here, so the test below takes its else branch and
                // InfodebutjoueurD is 2 in the wait formula.
                ActiondebutjoueurD = 6;

                // The drive starts from the carrier's point at the current cursor, before any
                // cursor moves.
                xdebut = Joueurs[JoueurChoisi].X[Joueurs[JoueurChoisi].encours];
                ydebut = Joueurs[JoueurChoisi].Y[Joueurs[JoueurChoisi].encours];

                // With Facea below 2 only the chosen player's own defender is used. His current
                // point is kept both as his hold point and as the start of his later run.
                if (Facea < 2)
                { xdebutjoueurD = Joueurs[JoueurChoisi].XD[Joueurs[JoueurChoisi].encoursD]; ydebutjoueurD = Joueurs[JoueurChoisi].YD[Joueurs[JoueurChoisi].encoursD]; }


                // Info is read from the current step only when its Action is 2 or 11; any other
                // action counts as 2. The value feeds the defender wait length computed after the
                // drive.
                ActiondebutBalle = Joueurs[JoueurChoisi].Action[Joueurs[JoueurChoisi].encours];
                if (ActiondebutBalle == 2 || ActiondebutBalle == 11)
                {
                    InfodebutBalle = Joueurs[JoueurChoisi].Info[Joueurs[JoueurChoisi].encours];
                }
                else
                {
                    InfodebutBalle = 2;
                }

                //calcul de la distance et du nombre d'iteration necessaire
                if (ActiondebutjoueurD == 2 || ActiondebutjoueurD == 11)
                {
                    InfodebutjoueurD = MemoireVitesse;
                }
                else
                {
                    InfodebutjoueurD = 2;
                }



                // YD and XD are the signed offsets from start to target. XD decides the vertical
                // case in the loop.
                double YD = yfin - ydebut;
                double XD = xfin - xdebut;

                double pente = 0;
                // Keeps the division below from running with XD = 0 (the loop then steps along y);
                // a zero YD gives slope 0 anyway.
                if (XD == 0 || YD == 0) 
                {
                    pente = 0;
                } else 
                {
                pente = YD / XD;
                }

                // b is the intercept of the line y = pente * x + b through the start point, so
                // each new x gives its y directly.
                double b = ydebut - pente * xdebut;

                double xArrivee = (xfin - xdebut) * (xfin - xdebut);
                double yArrivee = (yfin - ydebut) * (yfin - ydebut);
                double DistanceArrivee = System.Math.Sqrt(xArrivee + yArrivee);

                // Step count is the straight distance over v, rounded up, so the last step can
                // land up to one v past the target. Example: from (149,134) to (49,134) the
                // distance is 100, 100 / 4.8333 is about 20.7, so 21 steps are written.
                double compteIteration = DistanceArrivee / v;

                int iteration = Convert.ToInt32(System.Math.Ceiling(compteIteration));

                //Initialisation de la boucle
                int increment = 1;
                double xd = 0;
                double yd = 0;
                double xcalcul=0;
                double ycalcul = 0;

                //calcul de l'increment
                double difference = 1 + pente * pente;
                difference = System.Math.Sqrt(difference);
                // difference is the x step that keeps each move v long along slope pente: v /
                // sqrt(1 + pente²). With pente 0 it equals v; with pente 1 it is about 3.42.
                difference = v / difference;

                //boucle de post-panier
                while (increment <= iteration)
                {
                    //gestion des coordonnees de depart
                    if (increment == 1)
                    {
                        // The first step starts from the recorded integer point. Later steps chain
                        // from the previous computed double, so rounding to whole pixels does not
                        // build up along the path.
                        xcalcul = xdebut;
                        ycalcul = ydebut;
                    }
                    else
                    {
                        xcalcul = xd;
                        ycalcul = yd;
                    }
                    
                    //calcul de l'arrivee
                    if (xfin < xdebut)
                    {
                        // difference is always positive, so the direction of x comes from
                        // comparing target and start x.
                        xd = xcalcul - difference;
                    }
                    else
                    {
                        xd = xcalcul + difference;
                    }
                    yd = pente * xd + b;
                    // A vertical path has no usable slope, because pente was forced to 0. x is
                    // held and y moves v per step in the direction of YD's sign.
                    if (XD == 0)
                    {
                        xd = xcalcul;
                        yd = ycalcul + System.Math.Sign(YD) * v;
                    }

                    //Attribution de la position 
                    Joueurs[JoueurChoisi].encours++;
                    // Once the cursor passes 399 it stays there, and later steps of this loop
                    // write nothing, so a long drive near the end of the track is cut short.
                    if (Joueurs[JoueurChoisi].encours > 399)
                    {
                        //on est arrive a la fin d'un tableau
                        Joueurs[JoueurChoisi].encours = 399;
                    }
                    else
                    {
                        // Only empty slots (Action 0) are filled, marked Info 3 and Action 6. A
                        // slot that already holds an action keeps its content and is simply passed
                        // over.
                        if (Joueurs[JoueurChoisi].encours < 400 && Joueurs[JoueurChoisi].Action[Joueurs[JoueurChoisi].encours] == 0)
                        {
                            Joueurs[JoueurChoisi].X[Joueurs[JoueurChoisi].encours] = Convert.ToInt32(System.Math.Round(xd, 0));
                            Joueurs[JoueurChoisi].Y[Joueurs[JoueurChoisi].encours] = Convert.ToInt32(System.Math.Round(yd, 0));
                            Joueurs[JoueurChoisi].Info[Joueurs[JoueurChoisi].encours] = 3;
                            Joueurs[JoueurChoisi].Action[Joueurs[JoueurChoisi].encours] = 6;
                        }
                    }

                    // The ball cursor moves once per drive step, in step with the carrier's
                    // cursor, and is pinned at 399 in the same way.
                    Joueurs[0].encours++;
                    if (Joueurs[0].encours > 399)
                    { Joueurs[0].encours = 399; }
                    else
                    {
                        // A chosen player of 0 would tie the ball to itself. It is reported
                        // through calculs.Erreur with the step number, and the step is still
                        // written.
                        if (JoueurChoisi == 0)
                        { calculs.Erreur("Probleme Balle joueur = 0" + increment); };
                        BalleJoueur[Joueurs[0].encours] = JoueurChoisi;
                        // The ball is drawn at the carrier's slot point shifted 5 left and 2 down.
                        // That slot is read whether it was filled just now or held an earlier
                        // action.
                        Joueurs[0].X[Joueurs[0].encours] = Joueurs[JoueurChoisi].X[Joueurs[JoueurChoisi].encours] - 5;
                        Joueurs[0].Y[Joueurs[0].encours] = Joueurs[JoueurChoisi].Y[Joueurs[JoueurChoisi].encours] + 2;
                    }
                    increment++;
                }

                // The ball cursor, at the end of the drive, becomes the new Maximum saved by
                // Update_xml_Maximum.
                Maximum = Joueurs[0].encours;


                Update_xml_Maximum();



                // MemoireVitesse is reset to 2 here. It is the value the defender loops below
                // write into InfoD.
                MemoireVitesse = 2;
                //On convertit la vitesse de passe en nom d'iteration
                double differenceIterationVitesse = (InfodebutjoueurD - InfodebutBalle) * 2.5;
                // Floor then clamp: the Info gap times 2.5 is floored, and negatives become 0.
                // Five steps are always added. Example: InfodebutjoueurD 2 and InfodebutBalle 0
                // give 5, then 10 hold steps; InfodebutBalle 1 gives 2.5, then 2, then 7;
                // InfodebutBalle 2 gives 5.
                double IterationdifferenceIterationVitesse = System.Math.Floor(differenceIterationVitesse);


                int compteIterationcalculInvitationTir = Convert.ToInt32(IterationdifferenceIterationVitesse);
                // on va aller un peu plus loin dans le temps
                if (compteIterationcalculInvitationTir < 0)
                {
                    compteIterationcalculInvitationTir = 0;
                }

                compteIterationcalculInvitationTir = compteIterationcalculInvitationTir + 5;

                int imageEcran = 0;
                //Les coordonnees sont les memes que pendant le tir 
                if (Facea < 2)
                {
                    // The defender stays at his captured point for the hold steps. imageEcran ends
                    // as his cursor after the hold, and it is the fixed index at which the screen
                    // check reads the attacker tracks.
                    increment = 1;
                    while (increment <= compteIterationcalculInvitationTir)
                    {
                        Joueurs[JoueurChoisi].encoursD++;
                        // At 399 the cursor is pinned, and the same last slot is overwritten by
                        // each remaining hold step.
                        if (Joueurs[JoueurChoisi].encoursD > 399)
                        {
                            //on est arrive a la fin d'un tableau
                            Joueurs[JoueurChoisi].encoursD = 399;
                        }
                        Joueurs[JoueurChoisi].XD[Joueurs[JoueurChoisi].encoursD] = xdebutjoueurD;
                        Joueurs[JoueurChoisi].YD[Joueurs[JoueurChoisi].encoursD] = ydebutjoueurD;
                        imageEcran =  Joueurs[JoueurChoisi].encoursD;
                        increment++;
                    }

                    //on redefini les points d'arrivee du reboud s'il y en a 
                    int xdebutbord = 34;
                    int ydebutbord = 141;

                    // The ball's end point is the last xd, yd of the drive loop. If that loop ran
                    // no steps, both are still 0.
                    int BalleRebondX = Convert.ToInt32(System.Math.Round(xd, 0));
                    int BalleRebondY = Convert.ToInt32(System.Math.Round(yd, 0));

                    double penterebond = 0;
                    // penterebond is the absolute slope from that point to (34,141), so theta lies
                    // in [0, pi/2). Equal x values leave it 0, and theta is then 0.
                    if (xdebutbord != BalleRebondX)
	                        {
                        double Ydifferencebord = System.Math.Abs(BalleRebondY - ydebutbord);
                        double Xdifferencebord = System.Math.Abs(BalleRebondX - xdebutbord);
                            
                        penterebond = Ydifferencebord / Xdifferencebord;
	                        }


                    double theta = System.Math.Atan(penterebond);
                    double distanceRebond = 0;


                // An end point left of x = 60 keeps its x, and y moves 35 across y = 134. Example:
                // 140 gives 105, and 130 gives 165.
                if (BalleRebondX < 60)
	                        {
                    xfinjoueurD = BalleRebondX;
                    if (BalleRebondY > 134)
	                            {
                        yfinjoueurD = BalleRebondY - 35;
	                            }
                    else
	                            {
                        yfinjoueurD = BalleRebondY + 35;
	                            }
	                        }
                        else
	                        {
                    // Otherwise the target lies on the signed line through the ball point toward
                    // (34,141), 31 * cos(theta) back in x from the ball. Example: theta 0 gives
                    // 31, so y is read at BalleRebondX - 31.
                    distanceRebond = 31 * System.Math.Cos(theta);
                    double pentebord = 0;
                    if (xdebutbord != BalleRebondX)
	                            {
                        double Ydifferencebord = ydebutbord - BalleRebondY;
                        double Xdifferencebord = xdebutbord - BalleRebondX;
                        pentebord = Ydifferencebord / Xdifferencebord;
	                            }
                    double bbord = BalleRebondY - pentebord * BalleRebondX;

                    yfinjoueurD = Convert.ToInt32(System.Math.Round(pentebord * (BalleRebondX - distanceRebond) + bbord, 0));
                    // For theta up to 0.28 the x stays at the ball point, while y still comes from
                    // the shifted point on the line.
                    if (theta <= 0.28)
	                            {
                                xfinjoueurD = BalleRebondX;
	                            }
                    else
	                            {
                        xfinjoueurD = Convert.ToInt32(System.Math.Round(BalleRebondX - distanceRebond, 0));
	                            }
                        
	                        }

                    //calcul de la distance et du nombre d'iteration necessaire pour faire la direction des joueurs
                    YD = yfinjoueurD - ydebutjoueurD;
                    XD = xfinjoueurD - xdebutjoueurD;
                    xArrivee = (xfinjoueurD - xdebutjoueurD) * (xfinjoueurD - xdebutjoueurD);
                    yArrivee = (yfinjoueurD - ydebutjoueurD) * (yfinjoueurD - ydebutjoueurD);
                    DistanceArrivee = System.Math.Sqrt(xArrivee + yArrivee);

                    
                    // Same straight-line stepping as the drive, now from the defender's hold point
                    // to the rebound target, at the same speed v.
                    pente = 0;
                    if (XD == 0 || YD == 0)
                    {
                        pente = 0;
                    }
                    else
                    {
                        pente = YD / XD;
                    }

                    b = ydebutjoueurD - pente * xdebutjoueurD;

                    compteIteration = DistanceArrivee / v;

                    iteration = Convert.ToInt32(System.Math.Ceiling(compteIteration));

                    //Initialisation de la boucle
                    increment = 1;
                    xd = 0;
                    yd = 0;
                    xcalcul = 0;
                    ycalcul = 0;

                    //calcul de l'increment
                    difference = 1 + pente * pente;
                    difference = System.Math.Sqrt(difference);
                    difference = v / difference;

                    //boucle de post-panier
                    while (increment <= iteration)
                    {
                        //gestion des coordonnees de depart
                        if (increment == 1)
                        {
                            // Like the drive loop, the first step starts from the recorded point
                            // and later steps chain from the last computed one.
                            xcalcul = xdebutjoueurD;
                            ycalcul = ydebutjoueurD;
                        }
                        else
                        {
                            xcalcul = xd;
                            ycalcul = yd;
                        }

                        // Attackers are read at the fixed index imageEcran, and only those
                        // whose track is that long. One with Action 12 inside the box from -10 to
                        // +32 around the defender's current point holds the defender there for
                        // EcranAttente extra steps, written before the normal step.
                        for (int j = 1; j <= 5; j++)
                        {
                            if (imageEcran <= Joueurs[j].encours)
                            {
                                if (Joueurs[j].Action[imageEcran] == 12
                                    && Joueurs[j].X[imageEcran] >= xcalcul - 10
                                    && Joueurs[j].X[imageEcran] <= xcalcul + 32
                                    && Joueurs[j].Y[imageEcran] >= ycalcul - 10
                                    && Joueurs[j].Y[imageEcran] <= ycalcul + 32)
                                {
                                    // EcranAttente hold steps are added for each matching
                                    // attacker, so two screens in range add two holds. Each hold
                                    // step is pinned at slot 399 like any other.
                                    for (int nombre = 1; nombre <= EcranAttente; nombre++)
                                    {
                                        {
                                            Joueurs[JoueurChoisi].encoursD += 1;
                                            if (Joueurs[JoueurChoisi].encoursD > 399)
                                            {
                                                Joueurs[JoueurChoisi].encoursD = 399;
                                            }
                                            Joueurs[JoueurChoisi].XD[Joueurs[JoueurChoisi].encoursD] = Convert.ToInt32(System.Math.Round(xcalcul, 0));
                                            Joueurs[JoueurChoisi].YD[Joueurs[JoueurChoisi].encoursD] = Convert.ToInt32(System.Math.Round(ycalcul, 0));
                                        }

                                    }
                                }
                            }
                        }

                        //calcul de l'arrivee
                        if (xfinjoueurD < xdebutjoueurD)
                        {
                            xd = xcalcul - difference;
                        }
                        else
                        {
                            xd = xcalcul + difference;
                        }

                        yd = pente * xd + b;

                        // The defender step is stored 11 less than the computed point in both
                        // axes. InfoD takes MemoireVitesse, which is 2 here.
                        Joueurs[JoueurChoisi].encoursD++;
                        if (Joueurs[JoueurChoisi].encoursD > 399)
                        {
                            //on est arrive a la fin d'un tableau
                            Joueurs[JoueurChoisi].encoursD = 399;
                        }
                        else
                        {
                            Joueurs[JoueurChoisi].XD[Joueurs[JoueurChoisi].encoursD] = Convert.ToInt32(System.Math.Round(xd, 0)) - 11;
                            Joueurs[JoueurChoisi].YD[Joueurs[JoueurChoisi].encoursD] = Convert.ToInt32(System.Math.Round(yd, 0)) - 11;
                            Joueurs[JoueurChoisi].InfoD[Joueurs[JoueurChoisi].encoursD] = MemoireVitesse;
                        }
                        increment++;
                    }


                }
                else
                {
                    //calcul largement plus simple : on se rapproche le plus possible du point ou la balle penetre dans le cercle comme ça on ne risque pas d'être trop loin du panier 
                    for (int k = 1; k <= 5; k++)
                    {
                        // Each defender starts from his own current point. imageEcran is his own
                        // cursor, so the screen check reads attacker steps at that defender's
                        // index rather than one shared index.
                        xdebutjoueurD = Joueurs[k].XD[Joueurs[k].encoursD];
                        ydebutjoueurD = Joueurs[k].YD[Joueurs[k].encoursD];
                        imageEcran = Joueurs[k].encoursD;

                        // The target comes from the zone function for Facea, fed the ball's point
                        // at the end of the drive, plus 11 in both axes. Facea 2 and 5 share
                        // Zone_2_3. A Facea with no branch keeps the target of the previous
                        // defender, or 0 for the first.
                        if (Facea == 2 || Facea == 5)
                        {
                            xfinjoueurD = Zone_2_3_x(k, Joueurs[0].X[Joueurs[0].encours], Joueurs[0].Y[Joueurs[0].encours]) + 11;
                            yfinjoueurD = Zone_2_3_y(k, Joueurs[0].X[Joueurs[0].encours], Joueurs[0].Y[Joueurs[0].encours]) + 11;
                        }
                        else if (Facea == 3)
                        {
                            xfinjoueurD = Zone_3_2_x(k, Joueurs[0].X[Joueurs[0].encours], Joueurs[0].Y[Joueurs[0].encours]) + 11;
                            yfinjoueurD = Zone_3_2_y(k, Joueurs[0].X[Joueurs[0].encours], Joueurs[0].Y[Joueurs[0].encours]) + 11;
                        }
                        if (Facea == 4)
                        {
                            xfinjoueurD = Zone_1_3_1_x(k, Joueurs[0].X[Joueurs[0].encours], Joueurs[0].Y[Joueurs[0].encours]) + 11;
                            yfinjoueurD = Zone_1_3_1_y(k, Joueurs[0].X[Joueurs[0].encours], Joueurs[0].Y[Joueurs[0].encours]) + 11;
                        }


                        //calcul de la distance et du nombre d'iteration necessaire pour faire la direction des joueurs
                        YD = yfinjoueurD - ydebutjoueurD;
                        XD = xfinjoueurD - xdebutjoueurD;

                        pente = 0;
                        if (XD == 0 || YD == 0)
                        {
                            pente = 0;
                        }
                        else
                        {
                            pente = YD / XD;
                        }

                        b = ydebutjoueurD - pente * xdebutjoueurD;

                        xArrivee = (xfinjoueurD - xdebutjoueurD) * (xfinjoueurD - xdebutjoueurD);
                        yArrivee = (yfinjoueurD - ydebutjoueurD) * (yfinjoueurD - ydebutjoueurD);
                        DistanceArrivee = System.Math.Sqrt(xArrivee + yArrivee);

                        compteIteration = DistanceArrivee / v;

                        iteration = Convert.ToInt32(System.Math.Ceiling(compteIteration));

                        //Initialisation de la boucle
                        increment = 1;
                        xd = 0;
                        yd = 0;
                        xcalcul = 0;
                        ycalcul = 0;

                        //calcul de l'increment
                        difference = 1 + pente * pente;
                        difference = System.Math.Sqrt(difference);
                        difference = v / difference;

                        //boucle de post-panier
                        while (increment <= iteration)
                        {
                            //gestion des coordonnees de depart
                            if (increment == 1)
                            {
                                // The path starts at the defender's stored point, without adding
                                // back the 11 used on the target.
                                xcalcul = xdebutjoueurD;
                                ycalcul = ydebutjoueurD;
                            }
                            else
                            {
                                xcalcul = xd;
                                ycalcul = yd;
                            }

                            //on zappe le rectangle joueur non offensif
                            for (int j = 1; j <= 5; j++)
                            {
                                // Same screen check as in the single-defender branch, but the hold
                                // steps go into defender k's track.
                                if (imageEcran <= Joueurs[j].encours)
                                {
                                    if (Joueurs[j].Action[imageEcran] == 12
                                        && Joueurs[j].X[imageEcran] >= xcalcul - 10
                                        && Joueurs[j].X[imageEcran] <= xcalcul + 32
                                        && Joueurs[j].Y[imageEcran] >= ycalcul - 10
                                        && Joueurs[j].Y[imageEcran] <= ycalcul + 32)
                                    {
                                        for (int nombre = 1; nombre <= EcranAttente; nombre++)
                                        {
                                            {
                                                Joueurs[k].encoursD += 1;
                                                if (Joueurs[k].encoursD > 399)
                                                {
                                                    Joueurs[k].encoursD = 399;
                                                }
                                                Joueurs[k].XD[Joueurs[k].encoursD] = Convert.ToInt32(System.Math.Round(xcalcul, 0));
                                                Joueurs[k].YD[Joueurs[k].encoursD] = Convert.ToInt32(System.Math.Round(ycalcul, 0));
                                            }
                                        }
                                    }
                                }
                            }
                            

                            //calcul de l'arrivee
                            if (xfinjoueurD < xdebutjoueurD)
                            {
                                xd = xcalcul - difference;
                            }
                            else
                            {
                                xd = xcalcul + difference;
                            }

                            yd = pente * xd + b;
                            //Attribution de la position 
                            Joueurs[k].encoursD++;
                            if (Joueurs[k].encoursD > 399)
                            {
                                //on est arrive a la fin d'un tableau
                                Joueurs[k].encoursD = 399;
                            }
                            else
                            {
                                // Same 11 offset and InfoD value as the single-defender branch.
                                Joueurs[k].XD[Joueurs[k].encoursD] = Convert.ToInt32(System.Math.Round(xd, 0)) - 11;
                                Joueurs[k].YD[Joueurs[k].encoursD] = Convert.ToInt32(System.Math.Round(yd, 0)) - 11;
                                Joueurs[k].InfoD[Joueurs[k].encoursD] = MemoireVitesse;
                            }
                            increment++;
                        }

                    }
                }


                // Debut is the carrier's point at the end of the drive, and Fin is the fixed point
                // (34, Fin_y). Both are passed to Update_xml_Fin.
                Debut_x = Joueurs[JoueurChoisi].X[Joueurs[JoueurChoisi].encours];
                Debut_y = Joueurs[JoueurChoisi].Y[Joueurs[JoueurChoisi].encours];

                Fin_x = 34;
                // Size.Height / 2 is integer division.
                // Example: a height of 15 gives 7 and Fin_y 134.
                Fin_y = 141 - Joueurs[0].j.Size.Height / 2;

                Update_xml_Fin(Debut_x, Debut_y, Fin_x, Fin_y);

                // DeplacementFonction and PanelBonus are reset and the bonus panel is emptied, so
                // no option left by an earlier action stays on screen.
                DeplacementFonction = 0;

                Conseil.Text = global::FENSARA.frmSaisiesBoutons.RM.GetString("NEWSYS_MAJ") + " ";
                // VerifierBalleJoueur runs only after the ball track has been written, so it sees
                // the drive steps.
                VerifierBalleJoueur(JoueurChoisi);

                Conseil.Refresh();
                PanelBonus = "";
                VerifierPositions();
                panel_bonus.Controls.Clear();
                panel_bonus.Refresh();
                // Each case saves the chosen player's role data with argument 0, then puts
                // trackBar1 on that player's cursor. If the bar is already there, raising and
                // lowering the value makes the TrackBar raise ValueChanged, so its listeners still
                // run.
                switch (JoueurChoisi)
                {
                    case 1:
                        Update_xml_meneur(0);
                        if (trackBar1.Value == Joueurs[1].encours)
                        {
                            trackBar1.Value += 1;
                            trackBar1.Value -= 1;
                        }
                        else
                        {
                            trackBar1.Value = Joueurs[1].encours;
                        }

                        break;
                    case 2:
                        Update_xml_arriere(0);
                        if (trackBar1.Value == Joueurs[2].encours)
                        {
                            trackBar1.Value += 1;
                            trackBar1.Value -= 1;
                        }
                        else
                        {
                            trackBar1.Value = Joueurs[2].encours;
                        }

                        break;
                    case 3:
                        Update_xml_ailier(0);
                        if (trackBar1.Value == Joueurs[3].encours)
                        {
                            trackBar1.Value += 1;
                            trackBar1.Value -= 1;
                        }
                        else
                        {
                            trackBar1.Value = Joueurs[3].encours;
                        }
                        
                        break;
                    case 4:
                        Update_xml_interieur(0);
                        if (trackBar1.Value == Joueurs[4].encours)
                        {
                            trackBar1.Value += 1;
                            trackBar1.Value -= 1;
                        }
                        else
                        {
                            trackBar1.Value = Joueurs[4].encours;
                        }
                        
                        break;
                    case 5:
                        Update_xml_pivot(0);
                        if (trackBar1.Value == Joueurs[5].encours)
                        {
                            trackBar1.Value += 1;
                            trackBar1.Value -= 1;
                        }
                        else
                        {
                            trackBar1.Value = Joueurs[5].encours;
                        }
                        
                        break;
                }
                // The prompt switches to the next-action text before RemplirTableau, which is
                // called last, after every track and saved value is updated.
                Conseil.Text = global::FENSARA.frmSaisiesBoutons.RM.GetString("NEWSYS_NEWACTION");
                RemplirTableau();

            }
        }



        /// <summary>
        /// Records a shot as one step. The shooter stays put with Action 4, and the ball keeps its
        /// point. The ball cursor is brought level with the shooter's, then defenders get one
        /// repeated step.
        /// </summary>
        private void Action_Tir(object sender, EventArgs e)
        {
            // Same guard as the drive: a current step that is already a shot (4) or a drive (6)
            // blocks another shot.
            if (Joueurs[JoueurChoisi].Action[Joueurs[JoueurChoisi].encours] != 4
                && Joueurs[JoueurChoisi].Action[Joueurs[JoueurChoisi].encours] != 6)
            {
                //On recupere les positions actuelles
                int xfinBalleJoueur = 0;
                int yfinBalleJoueur = 0;
                // Points are read at the cursors before both advance, so the shot step repeats the
                // shooter's and the ball's last points.
                xfinBalleJoueur = Joueurs[JoueurChoisi].X[Joueurs[JoueurChoisi].encours];
                yfinBalleJoueur = Joueurs[JoueurChoisi].Y[Joueurs[JoueurChoisi].encours];

                int xfinBalle = Joueurs[0].X[Joueurs[0].encours];
                int yfinBalle = Joueurs[0].Y[Joueurs[0].encours];

                int xdebutBalle = 0;
                int ydebutBalle = 0;
                xdebutBalle = xfinBalleJoueur;
                ydebutBalle = yfinBalleJoueur;

                // Both cursors advance one step and are pinned at 399. A pinned shooter cursor
                // skips the write.
                Joueurs[JoueurChoisi].encours++;
                Joueurs[0].encours++;
                if (Joueurs[0].encours > 399)
                {
                    //on est arrive a la fin d'un tableau
                    Joueurs[0].encours = 399;
                }
                if (Joueurs[JoueurChoisi].encours > 399)
                {
                    //on est arrive a la fin d'un tableau
                    Joueurs[JoueurChoisi].encours = 399;
                }
                else
                {
                    if (Joueurs[JoueurChoisi].encours < 400 && Joueurs[JoueurChoisi].Action[Joueurs[JoueurChoisi].encours] == 0)
                    {
                        // A zero or negative coordinate is treated as having no point, and the
                        // previous step's point is copied instead. That point also becomes Debut_x
                        // and Debut_y below.
                        if (xdebutBalle > 0 && ydebutBalle > 0)
                        {
                            Joueurs[JoueurChoisi].X[Joueurs[JoueurChoisi].encours] = xdebutBalle;
                            Joueurs[JoueurChoisi].Y[Joueurs[JoueurChoisi].encours] = ydebutBalle;
                        }
                        else
                        {
                            if (Joueurs[JoueurChoisi].encours > 0)
                            {
                                xdebutBalle = Joueurs[JoueurChoisi].X[Joueurs[JoueurChoisi].encours - 1];
                                ydebutBalle = Joueurs[JoueurChoisi].Y[Joueurs[JoueurChoisi].encours - 1];
                            }
                            Joueurs[JoueurChoisi].X[Joueurs[JoueurChoisi].encours] = xdebutBalle;
                            Joueurs[JoueurChoisi].Y[Joueurs[JoueurChoisi].encours] = ydebutBalle;
                        }
                        // Info 0 and Action 4 mark the shot step. This Action is what makes the
                        // guard refuse a later drive or shot from here.
                        Joueurs[JoueurChoisi].Info[Joueurs[JoueurChoisi].encours] = 0;
                        Joueurs[JoueurChoisi].Action[Joueurs[JoueurChoisi].encours] = 4;
                        Joueurs[0].X[Joueurs[0].encours] = xfinBalle;
                        Joueurs[0].Y[Joueurs[0].encours] = yfinBalle;
                        BalleJoueur[Joueurs[JoueurChoisi].encours] = JoueurChoisi;


                    }
                }

                // While the shooter's cursor is ahead of the ball's, the ball track is padded with
                // its last point, tied to the shooter. A ball cursor pinned at 399 also ends the
                // loop, because the shooter's cursor is never above 399.
                while (Joueurs[0].encours < Joueurs[JoueurChoisi].encours)
                {
                    Joueurs[0].encours++;
                    if (Joueurs[0].encours > 399)
                    { Joueurs[0].encours = 399; }
                    else
                    {
                        if (JoueurChoisi == 0)
                        { calculs.Erreur("Probleme Balle joueur = 0"); };
                        BalleJoueur[Joueurs[0].encours] = JoueurChoisi;
                        Joueurs[0].X[Joueurs[0].encours] = xfinBalle;
                        Joueurs[0].Y[Joueurs[0].encours] = yfinBalle;
                    }

                }

                // Facea 0 or 1 extends only the chosen player's defender. Other values extend all
                // five, each copying his previous point and InfoD, so every defender track gains
                // one step without moving.
                if (Facea <= 1)
                {
                    Joueurs[JoueurChoisi].encoursD++;
                    if (Joueurs[JoueurChoisi].encoursD > 399)
                    { Joueurs[JoueurChoisi].encoursD = 399; }
                    else
                    {
                        Joueurs[JoueurChoisi].XD[Joueurs[JoueurChoisi].encoursD] = Joueurs[JoueurChoisi].XD[Joueurs[JoueurChoisi].encoursD - 1];
                        Joueurs[JoueurChoisi].InfoD[Joueurs[JoueurChoisi].encoursD] = Joueurs[JoueurChoisi].InfoD[Joueurs[JoueurChoisi].encoursD - 1];
                        Joueurs[JoueurChoisi].YD[Joueurs[JoueurChoisi].encoursD] = Joueurs[JoueurChoisi].YD[Joueurs[JoueurChoisi].encoursD - 1];
                    }
                }
                else
                {
                    for (int j = 1; j <= 5; j++)
                    {
                        Joueurs[j].encoursD++;
                        if (Joueurs[j].encoursD > 399)
                        { Joueurs[j].encoursD = 399; }
                        else
                        {
                            Joueurs[j].XD[Joueurs[j].encoursD] = Joueurs[j].XD[Joueurs[j].encoursD - 1];
                            Joueurs[j].InfoD[Joueurs[j].encoursD] = Joueurs[j].InfoD[Joueurs[j].encoursD - 1];
                            Joueurs[j].YD[Joueurs[j].encoursD] = Joueurs[j].YD[Joueurs[j].encoursD - 1];
                        }
                    }
                }




                // After the catch-up loop the ball cursor is at least the shooter's, and it
                // becomes Maximum.
                Maximum = Joueurs[0].encours;
                VerifierBalleJoueur(JoueurChoisi);
                Debut_x = xdebutBalle;
                Debut_y = ydebutBalle;
                Update_xml_Maximum();

                Fin_x = 34;
                Fin_y = 141 - Joueurs[0].j.Size.Height / 2;

                Update_xml_Fin(Debut_x, Debut_y, Fin_x, Fin_y);

                DeplacementFonction = 0;

                Conseil.Text = global::FENSARA.frmSaisiesBoutons.RM.GetString("NEWSYS_MAJ") + " ";

                Conseil.Refresh();
                PanelBonus = "";
                panel_bonus.Controls.Clear();
                panel_bonus.Refresh();
                // Same save-and-seek sequence as the drive handler, again with argument 0.
                switch (JoueurChoisi)
                {
                    case 1:
                        Update_xml_meneur(0);
                        if (trackBar1.Value == Joueurs[1].encours)
                        {
                            trackBar1.Value += 1;
                            trackBar1.Value -= 1;
                        }
                        else
                        {
                            trackBar1.Value = Joueurs[1].encours;
                        }

                        break;
                    case 2:
                        Update_xml_arriere(0);
                        if (trackBar1.Value == Joueurs[2].encours)
                        {
                            trackBar1.Value += 1;
                            trackBar1.Value -= 1;
                        }
                        else
                        {
                            trackBar1.Value = Joueurs[2].encours;
                        }

                        break;
                    case 3:
                        Update_xml_ailier(0);
                        if (trackBar1.Value == Joueurs[3].encours)
                        {
                            trackBar1.Value += 1;
                            trackBar1.Value -= 1;
                        }
                        else
                        {
                            trackBar1.Value = Joueurs[3].encours;
                        }

                        break;
                    case 4:
                        Update_xml_interieur(0);
                        if (trackBar1.Value == Joueurs[4].encours)
                        {
                            trackBar1.Value += 1;
                            trackBar1.Value -= 1;
                        }
                        else
                        {
                            trackBar1.Value = Joueurs[4].encours;
                        }

                        break;
                    case 5:
                        Update_xml_pivot(0);
                        if (trackBar1.Value == Joueurs[5].encours)
                        {
                            trackBar1.Value += 1;
                            trackBar1.Value -= 1;
                        }
                        else
                        {
                            trackBar1.Value = Joueurs[5].encours;
                        }

                        break;
                }
                Conseil.Text =  FENSARA.frmSaisiesBoutons.RM.GetString("NEWSYS_NEWACTION");
                RemplirTableau();
            }

        }

        private void Prendre_Ecran(object sender, EventArgs e)
        {

        }


 

        /// <summary>
        /// Offers 24 screen hold times, from 0.5 s to 12 s in 0.5 s steps, as a new ComboBox in the
        /// bonus panel. Choosing one runs Listeattente3_SelectedIndexChanged.
        /// </summary>
        private void Faire_Ecran(object sender, EventArgs e)
        {
            Conseil.Text = FENSARA.frmSaisiesBoutons.RM.GetString("NEWSYS_TEMPSECRAN");
            panel_bonus.Controls.Clear();
            ComboBox listeattente3 = new System.Windows.Forms.ComboBox();
            string[] attente2 = new string[24];
            for (int i = 1; i <= 24; i++)
            {
                double temps = i * 0.5;
                // Convert.ToString formats the double with the current culture, so the decimal
                // separator in the labels follows the system settings.
                attente2[i - 1] = Convert.ToString(temps) + "s";
            }
            listeattente3.Items.AddRange(attente2);
            // A new ComboBox and handler are made on each call. The panel is cleared first, so
            // only the newest list is shown.
            listeattente3.SelectedIndexChanged += new EventHandler(Listeattente3_SelectedIndexChanged);
            PanelBonus = FENSARA.frmSaisiesBoutons.RM.GetString("NEWSYS_TEMPSECRAN");
            listeattente3.Location = new Point(10, 40); panel_bonus.Refresh();
            panel_bonus.Controls.Add(listeattente3);
        }
        /// <summary>
        /// Writes the screen itself. The chosen player stays at his current point, marked Action
        /// 12, for as many steps as the chosen time needs. These Action 12 steps are what the
        /// drive's defender loops check.
        /// </summary>
        private void Listeattente3_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            // The item index maps back to milliseconds: index 0 is 500 ms and index 23 is 12000
            // ms. A cleared selection, index -1, gives 0 ms and no steps.
            int temps = (cb.SelectedIndex + 1) * 500;

            //on recupere les positions de depart
            int xdebut = 0;
            int ydebut = 0;
            xdebut = Joueurs[JoueurChoisi].X[Joueurs[JoueurChoisi].encours];
            ydebut = Joueurs[JoueurChoisi].Y[Joueurs[JoueurChoisi].encours];

            //on transpose le temps en nb d'iteration
            double compteIteration = temps / 60.0;



            int iteration = Convert.ToInt32(System.Math.Ceiling(compteIteration));

            //Initialisation de la boucle
            int increment = 1;
            double xcalcul = 0;
            double ycalcul = 0;
            while (increment <= iteration)
            {
                // The start point is reused on every pass, so the screen holds the player in
                // place.
                xcalcul = xdebut;
                ycalcul = ydebut;


                //Attribution de la position 
                Joueurs[JoueurChoisi].encours++;
                if (Joueurs[JoueurChoisi].encours > 399)
                {
                    //on est arrive a la fin d'un tableau
                    Joueurs[JoueurChoisi].encours = 399;
                }
                else
                {
                    // Only empty slots get the screen step, written with Info 0 and Action 12.
                    if (Joueurs[JoueurChoisi].encours < 400 && Joueurs[JoueurChoisi].Action[Joueurs[JoueurChoisi].encours] == 0)
                    {
                        Joueurs[JoueurChoisi].X[Joueurs[JoueurChoisi].encours] = Convert.ToInt32(System.Math.Round(xcalcul, 0));
                        Joueurs[JoueurChoisi].Y[Joueurs[JoueurChoisi].encours] = Convert.ToInt32(System.Math.Round(ycalcul, 0));
                        Joueurs[JoueurChoisi].Info[Joueurs[JoueurChoisi].encours] = 0;
                        Joueurs[JoueurChoisi].Action[Joueurs[JoueurChoisi].encours] = 12;
                        //on sync les deux tableaux
                        if (Facea < 2)
                        {
                            if (Joueurs[JoueurChoisi].encoursD < Joueurs[JoueurChoisi].encours)
                            {
                                while (Joueurs[JoueurChoisi].encoursD < Joueurs[JoueurChoisi].encours)
                                {
                                    Joueurs[JoueurChoisi].encoursD++;
                                    if (Joueurs[JoueurChoisi].encoursD > 399) { Joueurs[JoueurChoisi].encoursD = 399; }
                                    Joueurs[JoueurChoisi].XD[Joueurs[JoueurChoisi].encoursD] = Joueurs[JoueurChoisi].XD[Joueurs[JoueurChoisi].encoursD - 1];
                                    Joueurs[JoueurChoisi].YD[Joueurs[JoueurChoisi].encoursD] = Joueurs[JoueurChoisi].YD[Joueurs[JoueurChoisi].encoursD - 1];
                                    Joueurs[JoueurChoisi].InfoD[Joueurs[JoueurChoisi].encoursD] = 0;


                                }
                            }
                            else
                            {
                                Joueurs[JoueurChoisi].encoursD = Joueurs[JoueurChoisi].encours;
                            }
                            // The slot at the matched cursor is then overwritten with the point
                            // before it and InfoD 0. encoursD is at least 1 here, since it equals
                            // the attacker cursor that was just advanced.
                            Joueurs[JoueurChoisi].XD[Joueurs[JoueurChoisi].encoursD] = Joueurs[JoueurChoisi].XD[Joueurs[JoueurChoisi].encoursD - 1];
                            Joueurs[JoueurChoisi].YD[Joueurs[JoueurChoisi].encoursD] = Joueurs[JoueurChoisi].YD[Joueurs[JoueurChoisi].encoursD - 1];
                            Joueurs[JoueurChoisi].InfoD[Joueurs[JoueurChoisi].encoursD] = 0;


                        }
                    }
                }
                increment++;
            }

            DeplacementFonction = 0;
            Conseil.Text = global::FENSARA.frmSaisiesBoutons.RM.GetString("NEWSYS_MAJ") + " ";
            Conseil.Refresh();
            PanelBonus = "";
            panel_bonus.Controls.Clear();
            panel_bonus.Refresh();
            // Same save-and-seek sequence as the other handlers, but the Update_xml_ methods get 1
            // where the shot and drive handlers pass 0.
            switch (JoueurChoisi)
            {
                case 1:
                    Update_xml_meneur(1);
                    if (trackBar1.Value == Joueurs[1].encours)
                    {
                        trackBar1.Value += 1;
                        trackBar1.Value -= 1;
                    }
                    else
                    {
                        trackBar1.Value = Joueurs[1].encours;
                    }
                    break;
                case 2:
                    Update_xml_arriere(1);
                    if (trackBar1.Value == Joueurs[2].encours)
                    {
                        trackBar1.Value += 1;
                        trackBar1.Value -= 1;
                    }
                    else
                    {
                        trackBar1.Value = Joueurs[2].encours;
                    }
                    break;
                case 3:
                    Update_xml_ailier(1);
                    if (trackBar1.Value == Joueurs[3].encours)
                    {
                        trackBar1.Value += 1;
                        trackBar1.Value -= 1;
                    }
                    else
                    {
                        trackBar1.Value = Joueurs[3].encours;
                    }
                    break;
                case 4:
                    Update_xml_interieur(1);
                    if (trackBar1.Value == Joueurs[4].encours)
                    {
                        trackBar1.Value += 1;
                        trackBar1.Value -= 1;
                    }
                    else
                    {
                        trackBar1.Value = Joueurs[4].encours;
                    }
                    break;
                case 5:
                    Update_xml_pivot(1);
                    if (trackBar1.Value == Joueurs[5].encours)
                    {
                        trackBar1.Value += 1;
                        trackBar1.Value -= 1;
                    }
                    else
                    {
                        trackBar1.Value = Joueurs[5].encours;
                    }
                    break;
            }
            Conseil.Text = FENSARA.frmSaisiesBoutons.RM.GetString("NEWSYS_NEWACTION");
            RemplirTableau();
        }


        /// <summary>
        /// Shows the same 24 hold times as the screen picker, but wires the list to
        /// Listeattente_SelectedIndexChanged and sets a different PanelBonus text.
        /// </summary>
        private void Attendre_avec_ballon(object sender, EventArgs e)
        {
           Conseil.Text = FENSARA.frmSaisiesBoutons.RM.GetString("NEWSYS_CHOISIRTEMPS");
            panel_bonus.Controls.Clear();
            ComboBox listeattente = new System.Windows.Forms.ComboBox();
            

            string[] attente = new string[24];
            for (int i = 1; i <= 24; i++)
            {
                double temps = i * 0.5;
                attente[i - 1] = Convert.ToString(temps) + "s";
            }
            listeattente.Items.AddRange(attente);
            listeattente.SelectedIndexChanged += new System.EventHandler(Listeattente_SelectedIndexChanged);
            
            PanelBonus = FENSARA.frmSaisiesBoutons.RM.GetString("NEWSYS_CHOIXTEMPS");
            // The list goes at (10, 40) in the cleared panel, the same place as in Faire_Ecran.
            listeattente.Location = new System.Drawing.Point(10, 40); panel_bonus.Refresh();
            panel_bonus.Controls.Add(listeattente);
        }
    }
}
