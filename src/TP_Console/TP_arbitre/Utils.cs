/*
 * Maps a 1-based category to its name and a 0-based index to a color. Joueur passes its player
 * index here, so a seventh player throws.
 */
namespace TP_Arbitre
{
    public static class Utils
    {
        //Categories (1-6) et couleurs de leurs camemberts (0-5)
        static string[] categs = { "Histoire", "Sport", "Géographie", "Littérature", "Sciences", "Divertissement" };
        static string[] couleurs = { "Jaune", "Orange", "Bleu", "Marron", "Vert", "Rose" };

        public static string getCateg(int c) { return categs[c - 1]; }
        public static string getCouleur(int k) { return couleurs[k]; }
    }
}
