/*
 * xUnit tests for the console entry point, the player table, the board and the arbiter's turn
 * flow. The arbiter tests drive Launch only through event handlers. They end its endless loop by
 * throwing from TourChanged once enough turns are recorded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using TP_Arbitre;
using Xunit;

public class TestsArbitre
{
    //Entree de la console qui s'arrete a la fin du texte
    class Saisie : StringReader
    {
        public Saisie(string s) : base(s) { }
        /// <summary>
        /// Throwing at the end of the input stops the console program, and reflection reports that
        /// as a TargetInvocationException.
        /// </summary>
        public override string ReadLine() { return base.ReadLine() ?? throw new EndOfStreamException(); }
    }

    [Fact]
    public void ConsoleSaisitLesJoueurs()
    {
        StringWriter sortie = new StringWriter();
        Console.SetOut(sortie);
        Console.SetIn(new Saisie("abc\n7\n3\nAnne\nAnne\nBob\n"));
        MethodInfo main = typeof(Arbitre).Assembly.EntryPoint;
        Assert.Throws<TargetInvocationException>(() => main.Invoke(null, new object[] { new string[0] }));
        string s = sortie.ToString();
        // Split gives one more part than there are matches, so this expects exactly two rejected
        // inputs.
        Assert.Equal(2, s.Split("Saisie invalide").Length - 1);
        Assert.Contains("Joueur 'Anne'", s);
        Assert.Contains("Joueur 'Joueur 2'", s);
        Assert.Contains("Joueur 'Bob'", s);
    }

    [Fact]
    public void OrderGardeTousLesJoueurs()
    {
        TabJoueurs t = new TabJoueurs(6);
        t.Order();
        // Six distinct names show that the shuffle neither lost nor duplicated a player.
        Assert.Equal(6, Enumerable.Range(0, 6).Select(i => t.At(i).nom).Distinct().Count());
    }

    [Fact]
    public void PlateauCasesEtDeplacements()
    {
        Plateau p = new Plateau();
        Assert.Equal("Case Centrale", p.getCaseType(0));
        Assert.Equal("Case Camembert Histoire", p.getCaseType(1));
        Assert.Equal("Case Sport", p.getCaseType(2));
        Assert.Equal("Case Rejouer", p.getCaseType(4));
        Assert.Equal("Case Rejouer", p.getCaseType(7));
        // Six steps from the center run down each five-cell spoke onto its ring cell.
        Assert.Equal(new[] { 1, 8, 15, 22, 29, 36 }, p.getDeplacements(0, 6).OrderBy(c => c));
        //Depuis la case 2 : par 1 vers 42 et le rayon 43, par 3 vers 4 ; jamais de retour sur 2
        Assert.Equal(new[] { 4, 42, 43 }, p.getDeplacements(2, 2).OrderBy(c => c));
    }

    //Arbitre dont les joueurs sont crees, les cases choisies par la liste, et les tours notes
    Arbitre partie(int nbTours, List<int> tours, params int[] cases)
    {
        Arbitre arb = new Arbitre();
        int k = 0;
        arb.InitJoueurs += (s, e) => arb.joueurs = new TabJoueurs(3);
        arb.TourChanged += (s, e) =>
        {
            tours.Add(e.n1);
            // The call that takes the count past nbTours throws, which ends Launch.
            if (tours.Count > nbTours) throw new Exception("fin");
        };
        // Cells are taken from the list in order, whatever the roll allowed.
        arb.SelectCase += (s, e) => arb.selectedCase = cases[k++];
        return arb;
    }

    [Fact]
    public void PartieCompleteJusquauVainqueur()
    {
        Arbitre arb = new Arbitre();
        Random r = new Random();
        Joueur gagnant = null;
        HashSet<int> cats = new HashSet<int>();
        arb.InitJoueurs += (s, e) => arb.joueurs = new TabJoueurs(3);
        //Va vers un camembert manquant, puis au centre, sinon au hasard
        arb.SelectCase += (s, e) =>
        {
            Joueur j = arb.joueurs.At(0);
            // When no preferred cell is reachable, the default is a random cell from those
            // offered.
            arb.selectedCase = e.t.FirstOrDefault(c => j.getCamRest() == 0 ? c == 0
                : arb.plateau.getCaseType(c).StartsWith("Case Camembert") && !j.cam[arb.plateau.getCat(c) - 1], e.t[r.Next(e.n2)]);
        };
        arb.SelectCateg += (s, e) => arb.choix_type = 1;
        // Every answer counts as right, so player 0 keeps the turn until it wins. The final series
        // adds all six categories to cats.
        arb.Question += (s, e) => { cats.Add(e.q.cat); arb.reponse = true; };
        arb.GameOver += (s, e) => gagnant = e.j;
        arb.Launch();
        Assert.Same(arb.joueurs.At(0), gagnant);
        Assert.Equal(0, gagnant.getCamRest());
        Assert.Equal(6, cats.Count);
    }

    [Fact]
    public void BonneReponseEtRejouerGardentLeTourMauvaisePasse()
    {
        List<int> tours = new List<int>();
        bool[] reponses = { true, false };
        int k = 0;
        // Trace: player 0 lands on 2 and answers right, then lands on 4 (Rejouer) and keeps the
        // turn. It lands on 2 again and answers wrong, so player 1's turn is the fourth entry and
        // throws.
        Arbitre arb = partie(3, tours, 2, 4, 2);
        arb.Question += (s, e) => arb.reponse = reponses[k++];
        Assert.Throws<Exception>(() => arb.Launch());
        Assert.Equal(new[] { 0, 0, 0, 1 }, tours);
    }

    [Fact]
    public void SerieFinaleSousQuatreNeTerminePas()
    {
        List<int> tours = new List<int>();
        int bonnes = 0, resultat = -1;
        Arbitre arb = partie(1, tours, 0);
        // This runs after partie's handler, which has already created joueurs. It gives player 0
        // all six wedges, so cell 0 starts the final series.
        arb.InitJoueurs += (s, e) => Array.Fill(arb.joueurs.At(0).cam, true);
        // The first three answers are right and the last three wrong, so the series scores 3 and
        // the turn passes to player 1.
        arb.Question += (s, e) => arb.reponse = bonnes++ < 3;
        arb.ResultSerie += (s, e) => resultat = e.n1;
        Assert.Throws<Exception>(() => arb.Launch());
        Assert.Equal(3, resultat);
        Assert.Equal(new[] { 0, 1 }, tours);
    }
}
