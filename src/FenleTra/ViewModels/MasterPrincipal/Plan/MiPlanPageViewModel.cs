/*
 * Loads the user's training plans of one type and opens the right page for a tapped plan. The type
 * comes from the constructor, and the user's Client and IdUser are supplied to the query by the
 * base class's Consultar. The list loads once on construction and again each time IsBusyCommand
 * runs.
 */
using FenleTra.Models;
using FenleTra.Views.Principal.MisPlanes;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;

namespace FenleTra.ViewModels.MasterPrincipal.Plan
{
    /// <summary>The member's plans of one type; a WOD opens its page, any other plan its parts.</summary>
    public class MiPlanPageViewModel : MasterViewModel
    {
        readonly string Tipo;

        public MiPlanPageViewModel(string tipo)
        {
            Tipo = tipo;
            IsBusyCommand = new Command(LoadPlanes);
            ItemClickCommand = new Command(async item =>
            {
                var plan = (PlanEntrenamiento)item;
                // The cast to Page gives both branches of the conditional one type. The comparison
                // is exact and case-sensitive, so only a Tipo of "WOD" opens WodPage; "wod" or any
                // other value opens DetallePlanPage.
                await Navigation.PushAsync(plan.Tipo == "WOD" ? (Page)new WodPage(plan) : new DetallePlanPage(plan));
            });
            LoadPlanes();
        }

        List<PlanEntrenamiento> listPlanes;
        public List<PlanEntrenamiento> ListPlanes
        {
            get { return listPlanes; }
            set { SetProperty(ref listPlanes, value); }
        }

        public ICommand IsBusyCommand { get; set; }
        public ICommand ItemClickCommand { get; set; }

        async void LoadPlanes()
        {
            // Tipo is appended unescaped, so values such as "PLAN" or "WOD" go into the query as
            // written.
            ListPlanes = await Consultar<List<PlanEntrenamiento>>(u => "wsplanes_socio?client=" + u.Client + "&socio=" + u.IdUser + "&tipo=" + Tipo);
        }
    }
}
