/*
 * Builds the page from its compiled XAML and binds it to a view model created from the plan passed
 * in.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FenleTra.Models;
using FenleTra.ViewModels.MasterPrincipal.OnDemand;

namespace FenleTra.Views.Principal.OnDemand
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OnDemandEjercicios : ContentPage
    {
        public OnDemandEjercicios(ListaClasesModel plan)
        {
            InitializeComponent();
            // Runs after InitializeComponent, once the XAML controls exist to inherit this
            // context.
            BindingContext = new PopModalOnDemandViewModel(plan);
        }
    }
}
