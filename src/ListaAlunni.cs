/*
 * Keeps students in insertion order in a list that derived classes reach through the protected
 * field. Students are added from a CSV line or from separate fields, removed by matricola, and
 * rendered by concatenating each student's text. Duplicate matricole are not checked on insert.
 */
using System;
using System.Collections.Generic;

namespace SimulazioneVerificaFile
{
    class ListaAlunni
    {
        protected List<Alunno> tuttiGliAlunni;
        public ListaAlunni()
        {
            tuttiGliAlunni = new List<Alunno>();
        }

        public void AggiungiAlunno(string a)
        {
            // The catch rethrows unchanged, so a validation exception reaches the caller and
            // nothing is added.
            try 
            { 
                tuttiGliAlunni.Add(new Alunno(a));
            }
            catch (Exception)
            {
                throw;
            }
        }



        public void AggiungiAlunno(string annoCorso, string sezione, string indirizzo, string matricola, string nome, string cognome, string dataNascita, string luogoNascita)
        {
            try
            {
                tuttiGliAlunni.Add(new Alunno(annoCorso,sezione, indirizzo,  matricola,  nome,  cognome,  dataNascita,  luogoNascita));
            }
            catch (Exception)
            {

                throw;
            }
        }

        public Boolean CancellaAlunno(string matricola)
        {
            // Find returns the first exact match or null. Remove(null) finds nothing and returns
            // false, and only the first of any duplicate matricole is removed.
            return tuttiGliAlunni.Remove(tuttiGliAlunni.Find(x => x.Matricola.Equals(matricola)));            
        }

        public string Info()
        {
            string st = string.Empty;
            tuttiGliAlunni.ForEach(x => st += x.Info());
            return st;
        }

        public override string ToString()
        {
            string st = string.Empty;
            tuttiGliAlunni.ForEach(x =>
            {
                // This writes one semicolon-separated line per student, in the order ToString of
                // Alunno defines.
                st += x.ToString() + "\n";
            }
            );
            return st;
        }
    }
}
