/*
 * Fills the inherited student list from a text file, one record per line, then answers the
 * window's queries. These queries are distinct addresses, distinct classes of one address, the
 * students of a class, and one student's details. Result lists follow the order in which students
 * were read.
 */
using System;
using System.Collections.Generic;

namespace SimulazioneVerificaFile
{
    class WpfListaAlunni : ListaAlunni
    {

        public WpfListaAlunni(string nomeFile)
        {
            // The base constructor runs first and creates the empty list that LeggiDaFile fills.
            LeggiDaFile(nomeFile);
        }

        private void LeggiDaFile(string nomeFile)
        {
            try
            {
                string riga;
                using System.IO.StreamReader sr = new System.IO.StreamReader(nomeFile);
                while((riga = sr.ReadLine()) != null)
                {
                    // The first invalid line, including a blank line or a header, throws and
                    // aborts loading, so the constructor fails.
                    AggiungiAlunno(riga);
                }
            }
            catch (Exception)
            {

                throw;
            }
        }

        public List<string> ElencoIndirizzi()
        {
            List<string> elencoindirizzi = new List<string>();
            elencoindirizzi.Clear();
            foreach (var alunno in tuttiGliAlunni)
            {
                // The linear search keeps only the first occurrence, with exact, case-sensitive
                // comparison.
                if(!elencoindirizzi.Exists(x=> x.Equals(alunno.Indirizzo)))
                  elencoindirizzi.Add(alunno.Indirizzo);
            }
            return elencoindirizzi;
        }

        public List<string> ElencoClassi(string indirizzo)
        {
            List<string> elencoclassi = new List<string>();
            elencoclassi.Clear();

            foreach (var alunno in tuttiGliAlunni)
            {
                if(alunno.Indirizzo.Equals(indirizzo))
                {
                    if (!elencoclassi.Exists(x => x.Equals(alunno.Classe)))
                        elencoclassi.Add(alunno.Classe);
                }
            }
            return elencoclassi;
        }

        public List<string> ElencoAlunni(string classe, string indirizzo)
        {
            List<string> elencoalunni = new List<string>();
            elencoalunni.Clear();

            foreach (var alunno in tuttiGliAlunni)
            {
                // Both tests are needed because a class name alone can repeat across addresses.
                if(alunno.Indirizzo.Equals(indirizzo) && alunno.Classe.Equals(classe))
                        elencoalunni.Add(alunno.NominativoCompleto);
            }
            return elencoalunni;
        }

        public string DatiAlunno(string matricola)
        {
            // The matricola must match a loaded student exactly, and the first match supplies the
            // text.
            return tuttiGliAlunni.Find(x=> x.Matricola.Equals(matricola)).Info();
        }
    }
}
