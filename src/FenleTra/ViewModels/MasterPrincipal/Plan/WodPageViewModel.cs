/*
 * Holds the plan it is given so the WOD page can bind to it; nothing loads or changes afterwards.
 */
using FenleTra.Models;
using FenleTra.ViewModels.Base;

namespace FenleTra.ViewModels.MasterPrincipal.Plan
{
    /// <summary>The workout of the day.</summary>
    public class WodPageViewModel : BindableBase
    {
        public WodPageViewModel(PlanEntrenamiento plan)
        {
            Plan = plan;
        }

        public PlanEntrenamiento Plan { get; }
    }
}
