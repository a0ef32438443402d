/*
 * Loads the credential page from its compiled XAML and binds it to a new CredencialViewModel each
 * time it is created.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FenleTra.ViewModels.MasterPrincipal.MisBeneficios;

namespace FenleTra.Views.Principal.MisBeneficios
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CredencialPage : ContentPage
    {
        public CredencialPage()
        {
            InitializeComponent();
            // Set after InitializeComponent, so the bindings declared in the XAML already exist
            // when this context is applied.
            BindingContext = new CredencialViewModel();
        }
    }
}
