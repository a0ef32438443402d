/*
 * Page whose constructor builds its XAML, then binds a new TurnosPageViewModel built from Sede, so
 * that view model's loading starts with the page.
 */
using FenleTra.ViewModels.MasterPrincipal.Turnos;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

[assembly: XamlCompilation(XamlCompilationOptions.Compile)]
namespace FenleTra.Views.Principal.MisTurnos
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MisTurnosPage : ContentPage
    {
        public MisTurnosPage(string Sede)
        {
            InitializeComponent();
            BindingContext = new TurnosPageViewModel(Sede);
        }
    }
}
