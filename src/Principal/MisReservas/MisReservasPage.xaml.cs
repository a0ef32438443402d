/*
 * Code-behind for a compiled XAML page that binds its layout to a fresh ReservasPageViewModel.
 */
using FenleTra.ViewModels.MasterPrincipal.MisReservas;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FenleTra.Views.Principal.MisReservas
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MisReservasPage : ContentPage
    {
        public MisReservasPage()
        {
            InitializeComponent();
            // Each page instance gets its own view model, so no state is shared between pages.
            BindingContext = new ReservasPageViewModel();
        }
    }
}
