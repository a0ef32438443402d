/*
 * Loads a booking's permit text and message for the page to show.
 */
using FenleTra.Models;

namespace FenleTra.ViewModels.MasterPrincipal.MisReservas
{
    /// <summary>A booking's access permit, shown as a QR code.</summary>
    public class ReservasPermisoPageViewModel : MasterViewModel
    {
        /// <summary>
        /// The booking id is used only for the first load and is not kept.
        /// </summary>
        public ReservasPermisoPageViewModel(string IdReserva)
        {
            LoadPermiso(IdReserva);
        }

        string permiso;
        public string Permiso
        {
            get { return permiso; }
            set { SetProperty(ref permiso, value); }
        }

        string mensaje;
        public string Mensaje
        {
            get { return mensaje; }
            set { SetProperty(ref mensaje, value); }
        }

        async void LoadPermiso(string IdReserva)
        {
            var response = await Consultar<PermisoModel>(u => "wsreserva_permiso?client=" + u.Client + "&socio=" + u.IdUser + "&id=" + IdReserva);
            // A null reply leaves both the permit and the message null.
            Permiso = response?.Permiso;
            Mensaje = response?.Mensaje;
        }
    }
}
