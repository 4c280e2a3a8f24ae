/*
 * Runs a trivia board game: the constructor loads the question bank, and Launch loops over the
 * players until one wins, with every decision made through events. Handlers answer by writing
 * selectedCase, reponse or choix_type, which Launch or poser read as soon as the Invoke returns.
 * On each turn the player rolls a die, gets the reachable cells from Plateau and moves. The turn
 * then replays, runs the six-question final series, or asks one question, and a right answer keeps
 * the turn.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace TP_Arbitre
{
    public class Arbitre
    {
        public delegate void TPEventHandler(Object sender, TPArgs e);

        public event EventHandler InitJoueurs, SelectCateg, Seriefin;
        public event TPEventHandler TourChanged, SelectCase, Deplace, Question, Reponse, Camemb, ResultSerie, GameOver;

        //Champs lus et ecrits par l'interface
        public TabJoueurs joueurs;
        public Plateau plateau = new Plateau();
        public int selectedCase;
        public bool reponse;
        public int choix_type;

        List<Question> questions = new List<Question>();
        Random de = new Random();

        public Arbitre()
        {
            //Une question par ligne du fichier
            foreach (string l in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "questions.txt")))
                questions.Add(new Question(l));
        }

        public void Launch()
        {
            // A handler must assign joueurs here, because the loop reads it right away.
            InitJoueurs?.Invoke(this, EventArgs.Empty);
            // The loop has no exit condition. It ends only through GameOver's return or an
            // exception thrown by a handler.
            for (int i = 0; ; i = (i + 1) % joueurs.length())
            {
                Joueur j = joueurs.At(i);
                bool rejoue;
                do
                {
                    TourChanged?.Invoke(this, new TPArgs { n1 = i });
                    // The upper bound is exclusive, so the roll is 1 to 6.
                    int n = de.Next(1, 7);
                    int[] t = plateau.getDeplacements(j.pos, n);
                    SelectCase?.Invoke(this, new TPArgs { n1 = n, t = t, n2 = t.Length });
                    j.pos = selectedCase;
                    Deplace?.Invoke(this, new TPArgs { j = j });

                    string type = plateau.getCaseType(j.pos);
                    if (type == "Case Rejouer") rejoue = true;
                    else if (j.pos == 0 && j.getCamRest() == 0)
                    {
                        //Serie finale : une question de chaque categorie
                        Seriefin?.Invoke(this, EventArgs.Empty);
                        int bonnes = 0;
                        for (int c = 1; c <= 6; c++) if (poser(c, true)) bonnes++;
                        ResultSerie?.Invoke(this, new TPArgs { n1 = bonnes });
                        // Four right answers out of six win. With fewer, rejoue is false and the
                        // next player moves.
                        if (bonnes >= 4)
                        {
                            GameOver?.Invoke(this, new TPArgs { j = j });
                            return;
                        }
                        rejoue = false;
                    }
                    else
                    {
                        // At the center getCat gives 0, since (0 - 1) % 6 + 1 is 0 in C#, so the
                        // player's chosen category replaces it.
                        int cat = plateau.getCat(j.pos);
                        if (j.pos == 0)
                        {
                            SelectCateg?.Invoke(this, EventArgs.Empty);
                            cat = choix_type;
                        }
                        rejoue = poser(cat, false);
                        // Only a right answer gives a wedge. On cell 8, getCat is 2, so cam[1] is
                        // set.
                        if (rejoue && type.StartsWith("Case Camembert") && !j.cam[cat - 1])
                        {
                            j.cam[cat - 1] = true;
                            Camemb?.Invoke(this, new TPArgs { n1 = cat - 1, j = j });
                        }
                    }
                } while (rejoue);
            }
        }

        //Pose une question tiree au hasard dans la categorie, vrai si bonne reponse
        bool poser(int cat, bool finale)
        {
            // Each category asked needs at least one loaded question, because Next(0) returns 0
            // and l[0] would then throw.
            List<Question> l = questions.FindAll(x => x.cat == cat);
            Question q = l[de.Next(l.Count)];
            Question?.Invoke(this, new TPArgs { q = q, b = finale });
            Reponse?.Invoke(this, new TPArgs { b = reponse, q = q });
            return reponse;
        }
    }
}
