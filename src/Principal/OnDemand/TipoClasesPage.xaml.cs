/*
 * Xamarin.Forms page whose constructor loads its XAML layout and binds it to a new
 * TipoClasesPageViewModel.
 */
using FenleTra.ViewModels.MasterPrincipal.OnDemand;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FenleTra.Views.Principal.OnDemand
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TipoClasesPage : ContentPage
    {
        public TipoClasesPage()
        {
            InitializeComponent();

            // Each page instance creates its own view model, so none is shared between pages.
            BindingContext = new TipoClasesPageViewModel();
        }
    }
}
