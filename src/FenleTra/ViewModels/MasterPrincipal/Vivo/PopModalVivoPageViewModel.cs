using FenleTra.Models;
using FenleTra.ViewModels.Base;

namespace FenleTra.ViewModels.MasterPrincipal.Vivo
{
    /// <summary>One live class, for the page that shows its channel.</summary>
    public class PopModalVivoPageViewModel : BindableBase
    {
        public PopModalVivoPageViewModel(ReservaTurnosModel vivo)
        {
            Plan = vivo;
        }

        public ReservaTurnosModel Plan { get; }
    }
}
