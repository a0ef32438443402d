/*
 * Pushes the schedules page over the venue list, so going back returns to the list.
 */
using FenleTra.Models;
using FenleTra.Views.Principal.MisTurnos;
using Xamarin.Forms;

namespace FenleTra.ViewModels.MasterPrincipal.Turnos
{
    /// <summary>The venues; a tapped one opens its schedules.</summary>
    public class SedesTurnosPageViewModel : SedesViewModel
    {
        protected override async void Abrir(SedeModel sede)
        {
            // The schedules page gets the venue's Sede_nombre, where the live-class page gets
            // Sede.
            await Navigation.PushAsync(new MisTurnosPage(sede.Sede_nombre));
        }
    }
}
