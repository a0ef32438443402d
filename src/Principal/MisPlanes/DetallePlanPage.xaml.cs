/*
 * Xamarin.Forms page that loads its compiled XAML and binds it to a view model built from the
 * passed training plan.
 */
using FenleTra.Controls;
using FenleTra.ViewModels.MasterPrincipal.Plan;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FenleTra.Views.Principal.MisPlanes
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetallePlanPage : ContentPage
    {
        public DetallePlanPage(Models.PlanEntrenamiento plan)
        {
            InitializeComponent();

            // Each page instance gets its own view model wrapping that plan.
            BindingContext = new DetallePlanPageViewModel(plan);
        }
    }
}
