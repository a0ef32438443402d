/*
 * Xamarin.Forms page that loads its compiled XAML, then binds to a view model built from its
 * constructor arguments.
 */
using FenleTra.ViewModels.Session;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FenleTra.Views.Session
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegistroClientePage : ContentPage
    {
        public RegistroClientePage(string cliente, string sede, string nroSede, string[] dniPartes, int dniPartesCount)
        {
            InitializeComponent();

            // All five arguments go straight to the view model; the page checks none of them.
            BindingContext = new RegistroClientePageViewModel(cliente, sede, nroSede, dniPartes, dniPartesCount);
        }
    }
}
