/*
 * Holds the players in turn order. Order shuffles the array in place, and each Joueur keeps the
 * name and color from its creation index.
 */
using System;

namespace TP_Arbitre
{
    public class TabJoueurs
    {
        Joueur[] tab;

        public TabJoueurs(int n)
        {
            tab = new Joueur[n];
            for (int i = 0; i < n; i++) tab[i] = new Joueur(i);
        }

        public int length() { return tab.Length; }
        public Joueur At(int i) { return tab[i]; }

        //Ordre des tours genere aleatoirement
        public void Order() { Random.Shared.Shuffle(tab); }
    }
}
