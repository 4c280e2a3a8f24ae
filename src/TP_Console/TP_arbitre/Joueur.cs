namespace TP_Arbitre
{
    public class Joueur
    {
        public string nom;
        public string couleur;
        public int pos = 0;//Case centrale au depart
        public bool[] cam = new bool[6];//Camemberts obtenus (indice = categorie - 1)

        /// <summary>
        /// i is 0-based and also picks the colour, so there can be at most six players.
        /// </summary>
        public Joueur(int i)
        {
            nom = "Joueur " + (i + 1);
            couleur = Utils.getCouleur(i);
        }

        //Nombre de camemberts restant a obtenir
        public int getCamRest()
        {
            int n = 0;
            for (int k = 0; k < 6; k++) if (!cam[k]) n++;
            return n;
        }
    }
}
