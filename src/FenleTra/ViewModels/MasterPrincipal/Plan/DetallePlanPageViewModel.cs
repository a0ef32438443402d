/*
 * Shows the parts of one training plan. The plan's IdPlan builds the parts query and is passed on
 * when a part is tapped, which opens that part's routine page. The refresh command reloads the
 * parts.
 */
using FenleTra.Models;
using FenleTra.Views.Principal.MisPlanes;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;

namespace FenleTra.ViewModels.MasterPrincipal.Plan
{
    /// <summary>The parts of a plan; a tapped one opens its routine.</summary>
    public class DetallePlanPageViewModel : MasterViewModel
    {
        /// <summary>
        /// Kept for the whole view model's life; a null plan makes the first load throw when
        /// reading IdPlan.
        /// </summary>
        readonly PlanEntrenamiento Plan;

        public DetallePlanPageViewModel(PlanEntrenamiento plan)
        {
            Plan = plan;
            IsBusyCommand = new Command(LoadSubPlan);
            // The tapped part is cast to SubPlanEntrenamiento and opened together with the plan's
            // id.
            ItemClickCommand = new Command(async item => await Navigation.PushAsync(new PlanRutinaEntranamientoPage((SubPlanEntrenamiento)item, Plan.IdPlan)));
            LoadSubPlan();
        }

        List<SubPlanEntrenamiento> listSubPlan;
        public List<SubPlanEntrenamiento> ListSubPlan
        {
            get { return listSubPlan; }
            set { SetProperty(ref listSubPlan, value); }
        }

        public ICommand IsBusyCommand { get; set; }
        public ICommand ItemClickCommand { get; set; }

        async void LoadSubPlan()
        {
            // Replaces the whole list on each load; a null reply leaves it null.
            ListSubPlan = await Consultar<List<SubPlanEntrenamiento>>(u => "wsplan_partes?client=" + u.Client + "&plan=" + Plan.IdPlan);
        }
    }
}
