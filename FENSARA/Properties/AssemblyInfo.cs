using System.Runtime.CompilerServices;

// The tests call the internal classes (calculs, connexion_bdd...).
[assembly: InternalsVisibleTo("Tests")]
