/*
 * Tests the student-list classes: the file-backed list is loaded from a CSV and drilled down from
 * indirizzo to class to student to detail text, while the in-memory list is checked for rejecting
 * bad records, adding, deleting, its Info text and the round trip of its text form. The error
 * tests compare only exception messages, never exception types.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace SimulazioneVerificaFile
{
    public class ProveAlunni
    {
        /// <summary>
        /// Shared eight-field records in the order class year, section, indirizzo, matricola, first
        /// name, surname, ISO birth date, city; both are in class 3B.
        /// </summary>
        const string rossi = "3;B;Informatica;1234;Mario;Rossi;2008-05-12;Milano";
        const string bianchi = "3;B;Informatica;1235;Luca;Bianchi;2008-09-03;Torino";

        // Jobs 1-4, as MainWindow joins them on the shipped alunni.csv.
        [Fact]
        public void SceltaIndirizzoClasseAlunno()
        {
            // Reads the alunni.csv beside the test assembly, so every expected list and its order
            // depend on that file's contents.
            WpfListaAlunni liste = new WpfListaAlunni(Path.Combine(AppContext.BaseDirectory, "alunni.csv"));
            Assert.Equal(new List<string> { "Informatica", "Elettronica" }, liste.ElencoIndirizzi());
            Assert.Equal(new List<string> { "3B", "4A" }, liste.ElencoClassi("Informatica"));
            List<string> alunni = liste.ElencoAlunni("3B", "Informatica");
            Assert.Equal(new List<string> { "1234- Rossi Mario", "1235- Bianchi Luca" }, alunni);

            // From "1235- Bianchi Luca" the split gives "1235", the matricola that DatiAlunno
            // looks up.
            string matricola = alunni[1].Split('-')[0];
            // The date is formatted with the current culture, so the expectation matches whatever
            // culture the run uses.
            string data = new DateTime(2008, 9, 3).ToShortDateString();
            Assert.Equal($"Matricola: 1235 Classe: 3B\nNominativo: Bianchi Luca\nNato a Torino il {data}\n", liste.DatiAlunno(matricola));
        }

        [Fact]
        public void FileConRecordErratoDaIlSuoMessaggio()
        {
            string file = Path.Combine(AppContext.BaseDirectory, "errato.csv");
            // The second record has seven fields because the city is missing, so loading must stop
            // on it.
            File.WriteAllText(file, rossi + "\n3;B;Informatica;1235;Luca;Bianchi;2008-09-03\n");
            // ThrowsAny accepts any exception type; only the message is pinned down.
            Exception err = Assert.ThrowsAny<Exception>(() => new WpfListaAlunni(file));
            Assert.Equal("Alunno: Costruttore - Numero campi errato", err.Message);
            // The file is closed after the failed load.
            File.Open(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
        }

        /// <summary>
        /// Each row breaks exactly one rule: 999 is numeric yet still gets its own message, and
        /// 2008-13-45 has month 13 and day 45.
        /// </summary>
        [Theory]
        [InlineData("3;B;Informatica;1234;Mario;Rossi;2008-05-12", "Alunno: Costruttore - Numero campi errato")]
        [InlineData("0;B;Informatica;1234;Mario;Rossi;2008-05-12;Milano", "Alunno: Anno corso non valido")]
        [InlineData("6;B;Informatica;1234;Mario;Rossi;2008-05-12;Milano", "Alunno: Anno corso non valido")]
        [InlineData("3;H;Informatica;1234;Mario;Rossi;2008-05-12;Milano", "Alunno: Sezione Errata")]
        [InlineData("3;B;Informatica;12a4;Mario;Rossi;2008-05-12;Milano", "Alunno: Matricola non numerica")]
        [InlineData("3;B;Informatica;999;Mario;Rossi;2008-05-12;Milano", "Alunno: Matricola non valida")]
        [InlineData("3;B;Informatica;1234;Mario;Rossi;2008-13-45;Milano", "Alunno: Data nascita non valida")]
        public void AggiungiAlunnoRifiutaCampiErrati(string riga, string messaggio)
        {
            ListaAlunni lista = new ListaAlunni();
            Exception err = Assert.ThrowsAny<Exception>(() => lista.AggiungiAlunno(riga));
            Assert.Equal(messaggio, err.Message);
            // The empty text shows that a rejected record leaves nothing behind in the list.
            Assert.Equal(string.Empty, lista.ToString());
        }

        [Fact]
        public void AggiungiAlunnoDaOttoCampi()
        {
            ListaAlunni lista = new ListaAlunni();
            // The lowercase section "c" is accepted here and kept as written, while the ISO date
            // comes back in short-date form.
            lista.AggiungiAlunno("2", "c", "Meccanica", "4321", "Anna", "Neri", "2009-01-20", "Genova");
            string data = new DateTime(2009, 1, 20).ToShortDateString();
            Assert.Equal($"2;c;Meccanica;4321;Anna;Neri;{data};Genova\n", lista.ToString());
        }

        [Fact]
        public void CancellaAlunnoPerMatricola()
        {
            ListaAlunni lista = new ListaAlunni();
            lista.AggiungiAlunno(rossi);
            lista.AggiungiAlunno(bianchi);
            Assert.True(lista.CancellaAlunno("1234"));
            // The second delete returns false because that matricola is already gone.
            Assert.False(lista.CancellaAlunno("1234"));
            Assert.StartsWith("3;B;Informatica;1235;", lista.ToString());
        }

        [Fact]
        public void InfoDiTuttiGliAlunni()
        {
            ListaAlunni lista = new ListaAlunni();
            lista.AggiungiAlunno(rossi);
            lista.AggiungiAlunno(bianchi);
            string data1 = new DateTime(2008, 5, 12).ToShortDateString();
            string data2 = new DateTime(2008, 9, 3).ToShortDateString();
            // Info joins the same block that DatiAlunno gives for each student, in insertion
            // order.
            Assert.Equal($"Matricola: 1234 Classe: 3B\nNominativo: Rossi Mario\nNato a Milano il {data1}\n"
                + $"Matricola: 1235 Classe: 3B\nNominativo: Bianchi Luca\nNato a Torino il {data2}\n", lista.Info());
        }

        // The lines of ToString() read back into a new list give the same list.
        [Fact]
        public void ToStringSiRilegge()
        {
            ListaAlunni lista = new ListaAlunni();
            lista.AggiungiAlunno(rossi);
            lista.AggiungiAlunno(bianchi);
            ListaAlunni copia = new ListaAlunni();
            // RemoveEmptyEntries drops the empty piece after the final newline; the reparse also
            // needs AggiungiAlunno to accept the culture's short date.
            foreach (string riga in lista.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries))
                copia.AggiungiAlunno(riga);
            Assert.Equal(lista.ToString(), copia.ToString());
        }
    }
}
