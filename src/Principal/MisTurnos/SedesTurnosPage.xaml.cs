/*
 * Xamarin.Forms page that loads its XAML layout, then binds it to a new SedesTurnosPageViewModel.
 */
using FenleTra.ViewModels.MasterPrincipal.Turnos;
using Xamarin.Forms;


namespace FenleTra.Views.Principal.MisTurnos
{
    public partial class SedesTurnosPage : ContentPage
    {
        public SedesTurnosPage()
        {
            InitializeComponent();
            // Each page instance creates its own view model, so no state is shared between pages.
            this.BindingContext = new SedesTurnosPageViewModel();
        }
    }
}
