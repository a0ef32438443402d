/*
 * Shows the exercises of one part of a plan and opens the viewer that a tapped exercise needs. The
 * constructor keeps the part and the plan id, which the query needs. It exposes the part's Plan
 * value as TypeSubPlan for binding and loads the list at once; IsBusyCommand loads it again. The
 * query goes through the base class's Consultar, which supplies the user whose Client goes into
 * it.
 */
using FenleTra.Models;
using FenleTra.Views.Principal.MisPlanes;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;

namespace FenleTra.ViewModels.MasterPrincipal.Plan
{
    /// <summary>
    /// The exercises of a part of a plan. A tapped one opens the page of what it carries: its
    /// animated gif, its video, or its picture.
    /// </summary>
    public class PlanRutinaEntrenamientoPageViewModel : MasterViewModel
    {
        readonly SubPlanEntrenamiento SubPlan;
        readonly string IdPlan;

        public PlanRutinaEntrenamientoPageViewModel(SubPlanEntrenamiento subplan, string idPlan)
        {
            SubPlan = subplan;
            IdPlan = idPlan;
            TypeSubPlan = subplan.Plan;
            IsBusyCommand = new Command(LoadEjercicios);
            ItemClickCommand = new Command(async item =>
            {
                var ejercicio = (PlanEntrenamientoEjercicios)item;
                Page page;
                // A null or empty Video means a still picture. Only a value ending in ".gif" goes
                // to the gif page, and EndsWith here is case-sensitive and culture-aware, so
                // "clip.GIF" or any other link opens PopupEjercicios.
                if (string.IsNullOrEmpty(ejercicio.Video))
                    page = new ImageEjerciciosPage(ejercicio);
                else if (ejercicio.Video.EndsWith(".gif"))
                    page = new ImageGifPage(ejercicio);
                else
                    page = new PopupEjercicios(ejercicio);
                await Navigation.PushAsync(page);
            });
            LoadEjercicios();
        }

        string typeSubPlan;
        public string TypeSubPlan
        {
            get { return typeSubPlan; }
            set { SetProperty(ref typeSubPlan, value); }
        }

        List<PlanEntrenamientoEjercicios> listEjercicios;
        public List<PlanEntrenamientoEjercicios> ListEjercicios
        {
            get { return listEjercicios; }
            set { SetProperty(ref listEjercicios, value); }
        }

        public ICommand IsBusyCommand { get; set; }
        public ICommand ItemClickCommand { get; set; }

        async void LoadEjercicios()
        {
            // Both the plan id from the constructor and SubPlan's IdSubPlan are appended
            // unescaped.
            ListEjercicios = await Consultar<List<PlanEntrenamientoEjercicios>>(u => "wsplan_ejercicios?client=" + u.Client + "&plan=" + IdPlan + "&parte=" + SubPlan.IdSubPlan);
        }
    }
}
