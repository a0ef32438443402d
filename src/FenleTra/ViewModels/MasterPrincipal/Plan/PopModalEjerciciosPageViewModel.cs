using FenleTra.Models;
using FenleTra.ViewModels.Base;

namespace FenleTra.ViewModels.MasterPrincipal.Plan
{
    /// <summary>One exercise, for its video, picture or gif page.</summary>
    public class PopModalEjerciciosPageViewModel : BindableBase
    {
        public PopModalEjerciciosPageViewModel(PlanEntrenamientoEjercicios plan)
        {
            Plan = plan;
        }

        public PlanEntrenamientoEjercicios Plan { get; }
    }
}
