/*
 * Drives a three-level drill-down. At startup it loads alunni.csv and lists the addresses.
 * Choosing an address lists its classes, choosing a class lists its students, and choosing a
 * student shows their details. Each selection clears the levels below it. If loading throws, the
 * message appears in the label and the lists stay empty.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace SimulazioneVerificaFile
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// This stays null when loading the file fails.
        /// </summary>
        WpfListaAlunni liste = null;
        public MainWindow()
        {
            InitializeComponent();
            try
            {
                // A relative path resolves against the process's current working directory.
                liste = new WpfListaAlunni("alunni.csv");
                lstIndirizzi.ItemsSource = liste.ElencoIndirizzi();
            }
            catch (Exception err)
            {
                lblMessaggi.Content =  err.Message;
            }
        }

        private void lstIndirizzi_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            string indirizzoScelto = lstIndirizzi.SelectedValue.ToString();
            lstClassi.ItemsSource = liste.ElencoClassi(indirizzoScelto);
            // These resets keep students and details from a previous address off screen.
            lstAlunni.ItemsSource = null;
            lblDatiAlunno.Content = string.Empty;
        }

        private void lstClassi_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedValue is null when the class selection is cleared, so the student list and
            // details are emptied instead.
            if(lstClassi.SelectedValue != null)
            {
                string classeScelta = lstClassi.SelectedValue.ToString();
                // The same class name, such as "3B", can exist under several addresses, so the
                // address is passed too.
                string indirizzoScelto = lstIndirizzi.SelectedValue.ToString();

                lstAlunni.ItemsSource = liste.ElencoAlunni(classeScelta, indirizzoScelto);
            }
            else
            {
                lstAlunni.ItemsSource = null;
                lblDatiAlunno.Content = string.Empty;
            }
        }

        private void lstAlunni_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if(lstAlunni.SelectedValue != null)
            {
                // Entries look like "1234- Rossi Anna", and the text before the first '-' is
                // "1234". The matricola is always numeric, so it contains no '-'.
                string matricola = lstAlunni.SelectedValue.ToString().Split('-')[0];
                lblDatiAlunno.Content = liste.DatiAlunno(matricola);
            }
            else
            {
                lblDatiAlunno.Content = string.Empty;
            }
        }
    }
}
