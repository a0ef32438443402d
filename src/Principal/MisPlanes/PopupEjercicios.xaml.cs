/*
 * Builds a page whose XAML bindings read from a view model created around the given training plan.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FenleTra.Models;
using FenleTra.ViewModels.MasterPrincipal.Plan;

namespace FenleTra.Views.Principal.MisPlanes
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PopupEjercicios : ContentPage
    {
        public PopupEjercicios(PlanEntrenamientoEjercicios plan)
        {
            InitializeComponent();

            // Set after InitializeComponent, so the loaded XAML elements bind to this view model.
            BindingContext = new PopModalEjerciciosPageViewModel(plan);
        }
    }
}
