using System.Windows;

namespace SimulazioneVerificaFile
{
    /// <summary>
    /// Interazione logica per App.xaml
    /// </summary>
    public partial class App : Application
    {
    }
}
