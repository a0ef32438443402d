/*
 * Xamarin.Forms page that loads its compiled XAML layout, then binds it to a new view model
 * created from the given class id.
 */
using FenleTra.ViewModels.MasterPrincipal.OnDemand;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace FenleTra.Views.Principal.OnDemand
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ListaClasesPage : ContentPage
    {
        public ListaClasesPage(string idClase)
        {
            InitializeComponent();
            // idClase is passed on unchanged and unchecked.
            this.BindingContext = new ListaClasesPageViewModel(idClase);
        }
    }
}
