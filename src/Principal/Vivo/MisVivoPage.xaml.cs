/*
 * Builds a Xamarin.Forms page whose XAML bindings resolve against a VivoPageViewModel created from
 * the given Sede.
 */
using Xamarin.Forms;
using FenleTra.ViewModels.MasterPrincipal.Vivo;

namespace FenleTra.Views.Principal.Vivo
{
    public partial class MisVivoPage : ContentPage
    {
        public MisVivoPage(string Sede)
        {
            InitializeComponent();
            BindingContext = new VivoPageViewModel(Sede);
        }
    }
}
