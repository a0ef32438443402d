/*
 * Displays a training plan by loading the page's XAML layout and binding it to a view model built
 * from that plan.
 */
using FenleTra.Models;
using FenleTra.ViewModels.MasterPrincipal.Plan;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FenleTra.Views.Principal.MisPlanes
{
    public partial class WodPage : ContentPage
    {
        public WodPage(PlanEntrenamiento plan)
        {
            InitializeComponent();

            // Set after InitializeComponent so the bindings in the loaded XAML resolve against
            // this view model.
            BindingContext = new WodPageViewModel(plan);
        }
    }
}
