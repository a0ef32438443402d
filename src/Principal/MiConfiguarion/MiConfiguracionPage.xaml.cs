/*
 * Code-behind for a Xamarin.Forms page that loads its compiled XAML layout and binds it to a new
 * configuration view model.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FenleTra.Views.Principal.MiConfiguarion
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MiConfiguracionPage : ContentPage
    {
        public MiConfiguracionPage()
        {
            InitializeComponent();
            // Each page instance creates its own view model, and the XAML bindings read from it.
            BindingContext = new ViewModels.MasterPrincipal.Configuracion.ConfiguracionPageViewModel();
        }
    }
}
