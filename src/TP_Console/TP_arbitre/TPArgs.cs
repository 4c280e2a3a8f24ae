using System;

namespace TP_Arbitre
{
    //Arguments des evenements de l'arbitre
    public class TPArgs : EventArgs
    {
        /// <summary>
        /// Fields are reused per event: n1 is a player index, die value, score or camembert index,
        /// and b is the final flag or the answer.
        /// </summary>
        public int n1, n2;
        public int[] t;
        public Joueur j;
        public Question q;
        public bool b;
    }
}
