/*
 * Represents one student record, built either from eight separate strings or from one
 * semicolon-separated line. Property setters validate course year, section, matricola and birth
 * date, so a bad field throws during construction. Getters return strings, and Classe, Nominativo
 * and NominativoCompleto are derived from the stored fields. ToString writes the eight fields in
 * the same order the line constructor reads them.
 */
using System;

namespace SimulazioneVerificaFile
{
    class Alunno
    {
        private int annoCorso;
        private string sezione;
        private string matricola;
        private DateTime dataNascita;

        /// <summary>
        /// Every assignment goes through a property setter, so an invalid value throws
        /// ArgumentException and the object is never returned.
        /// </summary>
        public Alunno(string annoCorso, string sezione, string indirizzo, string matricola, string nome, string cognome, string dataNascita, string luogoNascita)
        {
            AnnoCorso = annoCorso;
            Sezione = sezione;
            Indirizzo = indirizzo;
            Nome = nome;
            Cognome = cognome;
            Matricola = matricola;
            DataNascita = dataNascita;
            LuogoNascita = luogoNascita;
        }

        public Alunno(string riga)
        {
            string[] elementi = riga.Split(';');
            // The split must give exactly eight parts. A semicolon inside a field, or a trailing
            // one as in "1;A;Inf;1234;Anna;Rossi;01/02/2005;Roma;", gives nine and throws.
            if (elementi.Length != 8)
                throw new Exception("Alunno: Costruttore - Numero campi errato");
            AnnoCorso = elementi[0];
            Sezione = elementi[1];
            Indirizzo = elementi[2];
            Matricola = elementi[3];
            Nome = elementi[4];
            Cognome = elementi[5];
            DataNascita = elementi[6];
            LuogoNascita = elementi[7];

        }

        public string AnnoCorso
        {
            get
            {
                return annoCorso.ToString();
            }
            set
            {
                // TryParse writes the backing field directly, and only 1 to 5 is accepted. "0"
                // parses but fails the >= 1 test, while "6" passes that test but fails > 5.
                if (!(Int32.TryParse(value, out annoCorso) && annoCorso >= 1) || annoCorso > 5)
                    throw new ArgumentException("Alunno: Anno corso non valido");
            }

        }

        public string Sezione
        {
            get
            {
                return sezione;
            }
            set
            {
                // The first non-blank character, uppercased, must fall between A and G. "b" passes
                // as "B" and "H" throws. The value is stored untrimmed, and an empty or all-blank
                // string makes Substring throw.
                if (value.Trim().Substring(0, 1).ToUpper().CompareTo("A") == -1 || value.Trim().Substring(0, 1).ToUpper().CompareTo("G") == 1)
                    throw new ArgumentException("Alunno: Sezione Errata");
                sezione = value;
            }
        }

        public string Classe
        {
            get
            {
                 // For example, year 3 and section "B" give "3B".
                 return $"{AnnoCorso}{Sezione}";
            }
        }

        public string Indirizzo { get; private set; }
        public string Nome { get ; private set; }
        public string Cognome { get; private set; }
        public string Nominativo { get  => $"{Cognome} {Nome}";  }

        public string Matricola
        {
            get => matricola;
            set 
            { 
                // The value must parse to an integer from 1000 to 9999. "0123" parses to 123 and
                // is rejected. The original text is stored, not the number.
                if(!Int32.TryParse(value, out int x))
                    throw new ArgumentException("Alunno: Matricola non numerica");
                else
                {
                    if(x<1000 || x > 9999)
                        throw new ArgumentException("Alunno: Matricola non valida");
                    else
                       matricola = value;
                }
            }
        }
        /// <summary>
        /// This produces, for example, "1234- Rossi Anna". MainWindow splits this text on '-' to
        /// recover the matricola.
        /// </summary>
        public string NominativoCompleto { get => $"{Matricola}- {Nominativo}"; }
        public string Numero { get; private set; }
        public string DataNascita
        {
            get
            {
                // The date is kept as a DateTime and returned as a short date in the current
                // culture, so the text can differ from what was parsed.
                return dataNascita.ToShortDateString();
            }
            private set
            {
                if(!DateTime.TryParse(value, out dataNascita))
                    throw new ArgumentException("Alunno: Data nascita non valida");
            }
        }
        public string LuogoNascita { get; private set; }

        public override string ToString()
        {
            return $"{AnnoCorso};{Sezione};{Indirizzo};{Matricola};{Nome};{Cognome};{DataNascita};{LuogoNascita}";
        }

        public  string Info()
        {
            string info = string.Empty;
            // Each of the three lines ends with "\n", so concatenated records stay separated.
            info += $"Matricola: {Matricola} Classe: {Classe}\n";
            info += $"Nominativo: {Nominativo}\n";
            info += $"Nato a {LuogoNascita} il {DataNascita}\n";
            return info;
        }
    }
}
