/*
 * Parses one semicolon-separated line into a question with three choices and compares an answer
 * number with the stored one.
 */
namespace TP_Arbitre
{
    public class Question
    {
        public int cat;
        public string libelle, prop1, prop2, prop3;
        int bonne;

        //Ligne du fichier : categorie;question;prop1;prop2;prop3;numero de la bonne
        public Question(string ligne)
        {
            string[] s = ligne.Split(';');
            // Both int.Parse calls throw on a field that is not a number.
            cat = int.Parse(s[0]);
            libelle = s[1];
            prop1 = s[2];
            prop2 = s[3];
            prop3 = s[4];
            bonne = int.Parse(s[5]);
        }

        public bool isCorrect(int n) { return n == bonne; }
    }
}
