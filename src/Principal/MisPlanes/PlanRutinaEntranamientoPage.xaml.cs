/*
 * Shows a training-routine page whose bindings all come from a view model built from the given
 * sub-plan and plan id.
 */
using Xamarin.Forms;

using FenleTra.ViewModels.MasterPrincipal.Plan;
using FenleTra.Models;

namespace FenleTra.Views.Principal.MisPlanes
{   
    public partial class PlanRutinaEntranamientoPage : ContentPage
    {

        public PlanRutinaEntranamientoPage(SubPlanEntrenamiento subplan, string idPlan)
        {
            InitializeComponent();

            // Assigned after InitializeComponent so the context flows down to the elements loaded
            // from XAML.
            BindingContext = new PlanRutinaEntrenamientoPageViewModel(subplan,idPlan);
        }
    }
}
