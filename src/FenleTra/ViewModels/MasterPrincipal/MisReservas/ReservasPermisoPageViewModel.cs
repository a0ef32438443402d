using FenleTra.DbLocal;
using FenleTra.Dependency;
using FenleTra.Models;
using FenleTra.Services;
using FenleTra.ViewModels.Base;
using System;
using Xamarin.Forms;

namespace FenleTra.ViewModels.MasterPrincipal.MisReservas
{
    /// <summary>A booking's access permit, shown as a QR code.</summary>
    public class ReservasPermisoPageViewModel : BindableBase
    {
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
            try
            {
                DependencyService.Get<IProgressDialog>().ProgressDialogShow();
                var _user = new DbContext().GetUsuario();
                ServiceClient client = new ServiceClient();
                var response = await client.GetListAllWithParam<PermisoModel>(Configuration.BaseUrl, "pnl/spapp/wsreserva_permiso" + "?client=" + _user.Client + "&socio=" + _user.IdUser + "&id=" + IdReserva);
                Permiso = response.Permiso;
                Mensaje = response.Mensaje;
            }
            catch (Exception)
            {
                App.MessageError("No se pudo obtener el permiso");
            }
            DependencyService.Get<IProgressDialog>().ProgressDialogHide();
        }
    }
}
