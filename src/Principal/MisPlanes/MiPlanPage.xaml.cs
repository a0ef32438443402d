/*
 * Builds a page from its compiled XAML and binds it to a plan view model created from the passed
 * type string.
 */
using FenleTra.ViewModels.MasterPrincipal.Plan;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FenleTra.Views.Principal.MisPlanes
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MiPlanPage : ContentPage
    {
        public MiPlanPage(string tipo)
        {
            InitializeComponent();
            // Bindings declared in the XAML resolve against this view model once it is assigned.
            this.BindingContext = new MiPlanPageViewModel(tipo);
        }
    }
}
