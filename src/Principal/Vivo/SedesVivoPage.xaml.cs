/*
 * Content page that loads its XAML layout, then binds it to its own view model.
 */
using FenleTra.ViewModels.MasterPrincipal.Vivo;
using Xamarin.Forms;

namespace FenleTra.Views.Principal.Vivo
{
    public partial class SedesVivoPage : ContentPage
    {
        public SedesVivoPage()
        {
            InitializeComponent();
            // Each page instance creates a separate view model, so no state is shared.
            BindingContext = new SedesVivoPageViewModel();
        }
    }
}
