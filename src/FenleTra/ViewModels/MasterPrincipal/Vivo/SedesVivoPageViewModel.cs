using FenleTra.Models;
using FenleTra.Views.Principal.Vivo;

namespace FenleTra.ViewModels.MasterPrincipal.Vivo
{
    /// <summary>The venues; a tapped one opens its live classes.</summary>
    public class SedesVivoPageViewModel : SedesViewModel
    {
        protected override async void Abrir(SedeModel sede)
        {
            await Navigation.PushAsync(new MisVivoPage(sede.Sede));
        }
    }
}
