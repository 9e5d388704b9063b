/*
 * Declares an abstract base for a stadium or hall model. Every member is abstract except a shared
 * static fr-FR culture. Subclasses must supply get/set pairs for the name and panel, screens,
 * per-team locker rooms, shops and refreshment stands with their prices, animations, stands
 * addressed by id and direction, attendance and revenue. Parameterless update methods leave the
 * subclass to recompute derived figures from its own state. The base class holds no instance
 * state, so all storage and any required call order belong to the implementation.
 */
using System;
using System.Globalization;

namespace FENSARA
{
	abstract class ASalle : ISalle
	{
		/// <summary>
		/// Public, static and not readonly, so a single CultureInfo is shared by every subclass and
		/// any code can replace it for all of them at once. Under fr-FR, numbers use a comma as the
		/// decimal separator.
		/// </summary>
		public static CultureInfo cultureInfo = new CultureInfo("fr-FR");

		#region Prototypes communs

		public abstract string getStadiumName();

		public abstract int getPanneauGamme();

		/// <summary>
		/// Counts such as screens, shops and stands are typed decimal here, while the range and
		/// capacity values are int.
		/// </summary>
		public abstract decimal getNbEcran();

		/// <summary>
		/// Locker-room members are keyed by a team string. Each facility has a presence flag and a
		/// separate range value, and nothing here ties the two together.
		/// </summary>
		public abstract bool getVestiairePresenceCasiers(String equipe);

		public abstract bool getVestiairePresenceJacuzzis(String equipe);

		public abstract bool getVestiairePresenceDouches(String equipe);

		public abstract bool getVestiairePresenceTableau(String equipe);

		public abstract int getVestiaireGammeTableau(String equipe);

		public abstract int getVestiaireGammeDouches(String equipe);

		public abstract int getVestiaireGammeCasiers(String equipe);

		public abstract int getVestiaireGammeJacuzzis(String equipe);

		public abstract decimal getNbBoutiques();

		public abstract decimal getBoutiquesPrixMaillot();

		public abstract decimal getBoutiquesPrixEcharpe();

		public abstract decimal getBoutiquesPrixCasquette();

		public abstract decimal getBoutiquesPrixBallon();

		public abstract decimal getNbBuvettes();

		public abstract decimal getBuvettePrixSoda();

		public abstract decimal getBuvettePrixBiere();

		public abstract decimal getBuvettePrixSandwich();

		public abstract decimal getBuvettePrixFrites();

		public abstract bool getAnimationMascotte();

		public abstract int getAnimationGammeMascotte();

		public abstract bool getAnimationCheerleaders();

		public abstract int getAnimationGammeCheerleaders();

		public abstract bool getAnimationSpeaker();

		public abstract int getAnimationGammeSpeaker();

		public abstract int getTribuneNbCouronne();

		public abstract int getTribuneCapaciteTotale();

		/// <summary>
		/// Stand members address one stand by a numeric id plus a direction string. Both keys are
		/// passed straight to the implementation, which decides what happens for unknown ids or
		/// directions.
		/// </summary>
		public abstract int getTribuneCapacite(int id, String direction);

		public abstract int getTribuneConfort(int id, String direction);

		public abstract decimal getTribunePrix(int id, String direction);

		public abstract int getAffluenceTribune(int idTribune, String direction);

		public abstract int getAffluenceMoyenneTribune(int idTribune, String direction);

		/// <summary>
		/// The match count has no setter; it can only change through incrementAffluenceNbMatch.
		/// </summary>
		public abstract int getAffluenceNbMatch();

		public abstract String getAffluenceAdversaire();

		public abstract int getAffluenceTotale();

		public abstract decimal getRecettesBallons();

		public abstract decimal getRecettesMaillots();

		public abstract decimal getRecettesEcharpes();

		public abstract decimal getRecettesCasquettes();

		public abstract decimal getRecettesSodas();

		public abstract decimal getRecettesFrites();

		public abstract decimal getRecettesSandwichs();

		public abstract decimal getRecettesBieres();

		public abstract decimal getRecettesPlaces();

		public abstract int getRecettesEntretienBuvettes();

		public abstract int getRecettesEntretienBoutiques();

		public abstract int getRecettesEntretienTribunes();

		/// <summary>
		/// The in and out totals, the upkeep figures and the animation figures are int, while the
		/// per-item revenues are decimal. Any implementation combining them must convert between
		/// the two types.
		/// </summary>
		public abstract int getRecettesIn();

		public abstract int getRecettesOut();

		public abstract int getRecettesAnimationsCheerleaders();

		public abstract int getRecettesAnimationsMascotte();

		public abstract int getRecettesAnimationsSpeaker();

		public abstract int getRecettesAnimations();

		public abstract int getRecettesTotal();

		// setters

		public abstract void setStadiumName(String value);

		public abstract void setPanneauGamme(int value);

		public abstract void setNbEcran(Decimal value);

		public abstract void setVestiairePresenceCasiers(String equipe, bool value);

		public abstract void setVestiairePresenceJacuzzis(String equipe, bool value);

		public abstract void setVestiairePresenceDouches(String equipe, bool value);

		public abstract void setVestiairePresenceTableau(String equipe, bool value);

		public abstract void setVestiaireGammeTableau(String equipe, int value);

		public abstract void setVestiaireGammeDouches(String equipe, int value);

		public abstract void setVestiaireGammeJacuzzis(String equipe, int value);

		public abstract void setVestiaireGammeCasiers(String equipe, int value);

		public abstract void setNbBoutiques(Decimal value);

		public abstract void setBoutiquesPrixMaillot(Decimal value);

		public abstract void setBoutiquesPrixEcharpe(Decimal value);

		public abstract void setBoutiquesPrixCasquette(Decimal value);

		public abstract void setBoutiquesPrixBallon(Decimal value);

		public abstract void setNbBuvettes(Decimal value);

		public abstract void setBuvettePrixSoda(Decimal value);

		public abstract void setBuvettePrixBiere(Decimal value);

		public abstract void setBuvettePrixSandwich(Decimal value);

		public abstract void setBuvettePrixFrites(Decimal value);

		public abstract void setAnimationMascotte(bool value);

		public abstract void setAnimationGammeMascotte(int value);

		public abstract void setAnimationCheerleaders(bool value);

		public abstract void setAnimationGammeCheerleaders(int value);

		public abstract void setAnimationSpeaker(bool value);

		public abstract void setAnimationGammeSpeaker(int value);

		/// <summary>
		/// setTribunes takes all stands in one string, and setTribuneNbCouronne takes a string
		/// while its getter returns int. The implementation must therefore parse these inputs.
		/// </summary>
		public abstract void setTribunes(String tribunes);

		public abstract void setTribuneNbCouronne(String value);

		public abstract void setTribuneCapacite(int id, String direction, int value);

		public abstract void setTribuneConfort(int id, String direction, int value);

		public abstract void setTribunePrix(int id, String direction, Decimal value);

		public abstract void setAffluenceTribune(int id, String direction, int affluence);

		public abstract void setAffluenceMoyenneTribune(int id, String direction, int affluence);

		public abstract void setAffluenceNomAdversaire(String teamName);

		public abstract void setRecettesBallons(Decimal p);

		public abstract void setRecettesMaillots(Decimal p);

		public abstract void setRecettesEcharpes(Decimal p);

		public abstract void setRecettesCasquettes(Decimal p);

		public abstract void setRecettesSodas(Decimal p);

		public abstract void setRecettesFrites(Decimal p);

		public abstract void setRecettesSandwichs(Decimal p);

		public abstract void setRecettesBieres(Decimal p);

		public abstract void setRecettesPlaces(Decimal p);

		public abstract void setRecettesEntretienBuvettes(int p);

		public abstract void setRecettesEntretienBoutiques(int p);

		public abstract void setRecettesEntretienTribunes(int p);

		/// <summary>
		/// Unlike the other setters, these two take no value. They derive the animation and total
		/// revenue from figures the subclass already holds, so those figures must be set first for
		/// the results to reflect them.
		/// </summary>
		public abstract void setRecettesAnimations();

		public abstract void setRecettesTotaux();

		/// <summary>
		/// Each update method is parameterless and acts only on the implementation's state. The
		/// order in which they run is left to the subclass and its callers.
		/// </summary>
		public abstract void updatePropriete();

		public abstract void updateAffluence();

		/// <summary>
		/// Adds to the value read back by getAffluenceNbMatch; it is the only declared way to
		/// change that count.
		/// </summary>
		public abstract void incrementAffluenceNbMatch();

		public abstract void updateMoyenne();

		public abstract void updateRecettes();

		/// <summary>
		/// The only property in the class; it is abstract, so each subclass provides its own
		/// storage.
		/// </summary>
		public abstract int IdEquipe { get; set; }

		#endregion
	}
}
