/*
 * A console front end for a board game run by an Arbitre: Main subscribes one handler per Arbitre
 * event and then calls Launch, so the game's control flow stays in the Arbitre. Most handlers only
 * print the values carried in the event arguments. Some also read the player's choice through
 * saisieInt and write it back into a field of the shared Arbitre: the player list, the selected
 * square, the answer result and the chosen category. The Arbitre can then read that value once the
 * handler returns.
 */
using System;
using TP_Arbitre;

namespace IConsole
{
    class IConsole
    {
        /// <summary>
        /// The single Arbitre shared by every handler; it must be assigned before Launch, since
        /// each handler reads from it or writes to it.
        /// </summary>
        Arbitre arb;

        //Evenements de l'IConsole (Assignes aux evenements de l'arbitre dans main() )
        public void initJoueurs(Object sender, EventArgs e)
        {
            // saisieInt keeps asking until the value is between 3 and 6, so TabJoueurs is never
            // built with a count outside that range.
            int nbj = saisieInt("Definissez le nombre de joueurs (3-6) : ", 3, 6);
            arb.joueurs = new TabJoueurs(nbj);

            string name;
            for (int i = 0; i < arb.joueurs.length(); i++)
            {
                Console.Write("Nom du joueur " + (i + 1) + " : ");
                name = Console.ReadLine();

                int k;
                bool nomPris = false;
                // Compares only against players with a lower index; when the name matches one of
                // them, no name is assigned to slot i and the loop still moves on to the next
                // player.
                for (k = 0; !nomPris && k < i; k++) if (arb.joueurs.At(k).nom == name) nomPris = true;
                if (!nomPris) arb.joueurs.At(i).nom = name;
            }

            arb.joueurs.Order();
            Console.WriteLine("\nOrdre des tours (genere aleatoirement):");
            for (int i = 0; i < arb.joueurs.length(); i++)
            {
                Console.Write("Tour n°" + (i + 1) + " : Joueur '" + arb.joueurs.At(i).nom + "'");
                Console.Write(" (Couleur : "+arb.joueurs.At(i).couleur+")\n");
            }
        }

        public void chgTour(Object sender, TPArgs e)
        {
            // e.n1 is used as the index into the player table, and it is shown 1-based as the turn
            // number.
            int TourActuel = e.n1;
            Joueur j = arb.joueurs.At(TourActuel);

            Console.WriteLine("\n--- Tour n°" + (TourActuel + 1) + " ---");
            Console.WriteLine("Joueur : '" + j.nom + "'");
            Console.Write("Position actuelle : Case n°" + j.pos);
            Console.WriteLine(" - " + arb.plateau.getCaseType(j.pos));
            Console.Write("Camembert(s) obtenu(s) : ");
            // getCamRest counts the pieces still missing, so the number owned is 6 minus it; with
            // 4 remaining, the total shown is 2, and cam[k] true marks colour k as owned.
            if (j.getCamRest() == 6) Console.Write("Aucun ");
            for (int k = 0; k < 6; k++) if (j.cam[k]) Console.Write(Utils.getCouleur(k) + " ");
            Console.WriteLine("(Total : " + (6 - j.getCamRest()) + ")");
            Console.Write("Restant(s) à obtenir : ");
            if (j.getCamRest() == 0) Console.Write("Aucun ");
            for (int k = 0; k < 6; k++) if (!j.cam[k]) Console.Write(Utils.getCouleur(k) + " ");
            Console.WriteLine("(Total : " + j.getCamRest() + ")\n");
        }

        public void selectCase(Object sender, TPArgs e)
        {
            Console.Write("Tapez sur ENTREE pour lancer le de...");
            Console.ReadLine();
            Console.WriteLine("Vous avez obtenu : "+e.n1+".");

            // e.t holds the reachable squares and e.n2 how many of them are valid; e.n1 is the die
            // value shown above.
            int [] t=e.t;
            int n = e.n2;

            Console.WriteLine("\nVous avez " + n + " déplacements possibles :");
            for (int k = 0; k < n; k++)
            {
                Console.Write((k + 1) + "/ " + arb.plateau.getCaseType(t[k]));
                Console.WriteLine(" (" + t[k] + ")");
            }
            int choix=saisieInt("Sur quelle case voulez-vous vous deplacer (1-" + n + ") ? ",1,n);
            // The 1-based menu choice is turned back into an index into t, so choosing 2 stores
            // t[1]; the Arbitre reads this field back as the destination.
            arb.selectedCase = t[choix-1];
        }

        public void DeplaceJoueur(Object sender, TPArgs e)
        {
            Joueur j=e.j;
            // Relies on selectCase having stored the destination in arb.selectedCase before this
            // event fires.
            int numCase = arb.selectedCase;
            string ctype = arb.plateau.getCaseType(numCase);

            Console.Write("Déplacement du joueur '" + e.j.nom + "' sur la case");
            Console.WriteLine(" n°" + numCase + " (" + ctype + ").");
            
            if (ctype == "Case Rejouer")
                Console.WriteLine("'" + j.nom + "' rejoue...");
        }

        public void poseQuestion(Object sender, TPArgs e)
        {
            int cat=e.q.cat;
            Console.Write("\nQuestion "+Utils.getCateg(cat));
            //Si question finale, on ecrit en plus la couleur du camembert
            if (e.b) Console.WriteLine(" - Camembert " + Utils.getCouleur(cat-1));
            else Console.WriteLine(" :");
            
            Console.WriteLine(e.q.libelle);
            Console.WriteLine("1/ " + e.q.prop1);
            Console.WriteLine("2/ " + e.q.prop2);
            Console.WriteLine("3/ " + e.q.prop3);

            //initialisation de la reponse a celle saisi par l'utilisateur
            arb.reponse = e.q.isCorrect(saisieInt("Votre reponse (1-3) : ",1,3));
        }
        /// <summary>
        /// e.b tells whether the answer was right; when it was not, every proposition that
        /// isCorrect accepts is printed.
        /// </summary>
        public void Reponse(Object sender, TPArgs e)
        {
            //on verifie la reponse
            if (e.b)
                Console.WriteLine("Reponse correcte.");
            else
            {
                Console.Write("Reponse fausse. ");
                Console.Write("La reponse etait : ");
                if (e.q.isCorrect(1)) Console.WriteLine(e.q.prop1 + ".");
                if (e.q.isCorrect(2)) Console.WriteLine(e.q.prop2 + ".");
                if (e.q.isCorrect(3)) Console.WriteLine(e.q.prop3 + ".");
            }
        }
        public void Camembert(Object sender, TPArgs e)
        {
            Console.WriteLine("Vous avez obtenu le camembert " + Utils.getCouleur(e.n1) + ".");
            Console.WriteLine("Camembert(s) restant(s) : " + e.j.getCamRest() + ".");
        }

        public void SelectCateg(Object sender, EventArgs e)
        {
            Console.WriteLine("Choisissez votre catégorie :");
            Console.WriteLine("1/ Histoire");
            Console.WriteLine("2/ Sport");
            Console.WriteLine("3/ Géographie");
            Console.WriteLine("4/ Littérature");
            Console.WriteLine("5/ Sciences");
            Console.WriteLine("6/ Divertissement");
            // The value stored is 1 to 6, in the order of the menu printed above.
            arb.choix_type=saisieInt("Votre choix (1-6) : ",1,6);
        }

        public void SerieFinale(Object sender, EventArgs e)
        {
            Console.WriteLine("\n-> Serie de questions finale.");
            Console.WriteLine("Vous devez obtenir 4 bonnes reponses pour gagner.");
        }
        public void ResultSerie(Object sender, TPArgs e)
        {
            // e.n1 is the count of correct answers in the final series, out of 6, and 4 are needed
            // to win.
            Console.WriteLine("\nRésultat : " + e.n1 + "/6.");
            if (e.n1 < 4)Console.WriteLine("Il faut 4 bonnes reponses pour gagner...");
        }
        public void FinPartie(Object sender, TPArgs e)
        {
            Console.WriteLine("\nFin de la partie.");
            Console.WriteLine("Vainqueur : "+e.j.nom+".\n");
        }
        



        static void Main(string[] args)
        {
            IConsole ic = new IConsole();
            ic.arb = new Arbitre();
        
            // All handlers are attached before Launch, so no event raised during the game goes
            // unhandled by the console.
            ic.arb.InitJoueurs += new EventHandler (ic.initJoueurs);
            ic.arb.TourChanged += new Arbitre.TPEventHandler(ic.chgTour);
            ic.arb.SelectCase += new Arbitre.TPEventHandler(ic.selectCase);
            ic.arb.Deplace += new Arbitre.TPEventHandler(ic.DeplaceJoueur);
            ic.arb.Question += new Arbitre.TPEventHandler(ic.poseQuestion);
            ic.arb.Reponse += new Arbitre.TPEventHandler(ic.Reponse);
            ic.arb.Camemb += new Arbitre.TPEventHandler(ic.Camembert);
            ic.arb.SelectCateg += new EventHandler (ic.SelectCateg);
            ic.arb.Seriefin += new EventHandler (ic.SerieFinale);
            ic.arb.ResultSerie += new Arbitre.TPEventHandler(ic.ResultSerie);
            ic.arb.GameOver += new Arbitre.TPEventHandler(ic.FinPartie);

            ic.arb.Launch(); 
        }



        /// FONCTIONS DE SAISIE ///

        //Fonction de saisie d'un int
        public int saisieInt(string s, int min,int max)
        {
            // Starting one below min forces at least one read. For min 1 and max 3, an input of 5
            // or of text that fails to parse resets the value to 0 or leaves it out of range, so
            // the error is shown and the prompt repeats.
            int choix=min-1;
            Console.Write(s);
            while (choix < min || choix > max)
            {
                try
                {
                    choix = Int32.Parse(Console.ReadLine());
                }
                catch (Exception)
                {
                    // Any parse failure is mapped to an out-of-range value, so the loop keeps
                    // asking instead of returning.
                    choix = min - 1;//Si l'utilisateur n'entre pas un nombre
                }
                if(choix<min || choix> max)Console.Write("Saisie invalide. Recommencez : ");
            }
            return choix;
        }

    }



}
