using FenleTra.Models;
using FenleTra.ViewModels.Base;

namespace FenleTra.ViewModels.MasterPrincipal.OnDemand
{
    /// <summary>One recorded class, for its video or gif page.</summary>
    public class PopModalOnDemandViewModel : BindableBase
    {
        public PopModalOnDemandViewModel(ListaClasesModel plan)
        {
            Plan = plan;
        }

        public ListaClasesModel Plan { get; }
    }
}
