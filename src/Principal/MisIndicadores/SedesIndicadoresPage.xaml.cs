/*
 * Builds a Xamarin.Forms page from its XAML markup and gives that markup's bindings a view model
 * that the page creates itself.
 */
using FenleTra.ViewModels.MasterPrincipal;
using FenleTra.ViewModels.MasterPrincipal.Indicadores;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace FenleTra.Views.Principal.MisIndicadores
{
    public partial class SedesIndicadoresPage : ContentPage
    {
        public SedesIndicadoresPage()
        {
            InitializeComponent();

            // Each page instance creates its own new view model here, after InitializeComponent
            // has built the XAML elements.
            BindingContext = new SedesIndicadoresPageViewModel();
        }
    }
}
