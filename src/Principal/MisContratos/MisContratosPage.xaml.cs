/*
 * Code-behind for a Xamarin.Forms page that loads its compiled XAML layout and binds it to a view
 * model.
 */
using FenleTra.ViewModels.MasterPrincipal.Contratos;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FenleTra.Views.Principal.MisContratos
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MisContratosPage : ContentPage
    {
        public MisContratosPage()
        {
            InitializeComponent();
            // Each page instance creates its own view model, so no binding state is shared between
            // pages.
            BindingContext = new ContratosViewModel();

        }
    }
}
