/*
 * Builds a Xamarin.Forms page from compiled XAML and binds it to a new view model.
 */
using FenleTra.ViewModels.MasterPrincipal.MisBeneficios;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FenleTra.Views.Principal.MisBeneficios
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MisBeneficiosPage : ContentPage
    {
        public MisBeneficiosPage()
        {
            InitializeComponent();
            // Each page instance gets its own view model as the source for its XAML bindings.
            BindingContext = new MisBeneficiosPageViewModel();
        }
    }
}
