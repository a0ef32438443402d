/*
 * Shows a page whose compiled XAML layout binds to a view model built from the plan exercise
 * passed to the constructor.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using FenleTra.Models;
using FenleTra.ViewModels.MasterPrincipal.Plan;

namespace FenleTra.Views.Principal.MisPlanes
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ImageEjerciciosPage : ContentPage
    {
        public ImageEjerciciosPage(PlanEntrenamientoEjercicios plan)
        {
            InitializeComponent();
            // Each page instance gets a fresh view model, so bindings read from the given plan.
            this.BindingContext = new PopModalEjerciciosPageViewModel(plan);
        }
    }
}
