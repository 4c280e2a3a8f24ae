/*
 * Builds the board as an undirected adjacency list and finds where a roll can land. Cells 1 to 42
 * form a ring. Each spoke joins ring cell 1+7r to the center through five cells, and
 * getDeplacements walks every path of exactly n steps.
 */
using System.Collections.Generic;

namespace TP_Arbitre
{
    //Case 0 : centre ; 1-42 : anneau (camembert toutes les 7 cases) ; 43-72 : six rayons de 5 cases
    public class Plateau
    {
        List<int>[] voisins = new List<int>[73];

        public Plateau()
        {
            for (int i = 0; i < 73; i++) voisins[i] = new List<int>();
            // i % 42 + 1 wraps 42 back to 1, which closes the ring.
            for (int i = 1; i <= 42; i++) lier(i, i % 42 + 1);
            for (int r = 0; r < 6; r++)
            {
                lier(1 + 7 * r, 43 + 5 * r);
                for (int k = 43 + 5 * r; k < 47 + 5 * r; k++) lier(k, k + 1);
                lier(47 + 5 * r, 0);
            }
        }

        void lier(int a, int b)
        {
            voisins[a].Add(b);
            voisins[b].Add(a);
        }

        //Categorie d'une case, les categories se suivent
        public int getCat(int pos) { return (pos - 1) % 6 + 1; }

        public string getCaseType(int pos)
        {
            if (pos == 0) return "Case Centrale";
            if (pos <= 42 && (pos - 1) % 7 == 0) return "Case Camembert " + Utils.getCateg(getCat(pos));
            // This is reached only when (pos - 1) % 7 is 3 or 6, that is cells 4, 7, 11, 14 and so
            // on. Spoke cells are never special.
            if (pos <= 42 && (pos - 1) % 7 % 3 == 0) return "Case Rejouer";
            return "Case " + Utils.getCateg(getCat(pos));
        }

        //Cases atteintes en exactement n pas, sans revenir sur la case quittee
        public int[] getDeplacements(int pos, int n)
        {
            List<int> res = new List<int>();
            avancer(pos, -1, n, res);
            return res.ToArray();
        }

        void avancer(int pos, int prec, int n, List<int> res)
        {
            if (n == 0)
            {
                if (!res.Contains(pos)) res.Add(pos);
                return;
            }
            // Only the step straight back is forbidden. Since prec is -1 on the first call, every
            // neighbor of the start cell is allowed.
            foreach (int v in voisins[pos]) if (v != prec) avancer(v, pos, n - 1, res);
        }
    }
}
