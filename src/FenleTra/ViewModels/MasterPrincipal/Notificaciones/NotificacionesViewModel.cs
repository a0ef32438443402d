using FenleTra.DbLocal;
using FenleTra.Dependency;
using FenleTra.Models;
using FenleTra.Services;
using FenleTra.Views.Principal.MisNotificaciones;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;

namespace FenleTra.ViewModels.MasterPrincipal.Notificaciones
{
    /// <summary>The member's notifications, newest first; one carrying a survey opens it.</summary>
    public class NotificacionesViewModel : MasterViewModel
    {
        public NotificacionesViewModel()
        {
            IsBusyCommand = new Command(LoadNotificaciones);
            EncuestaCommand = new Command(EncuestaCommandExecuted);
            LoadNotificaciones();
        }

        List<NotificacionModel> listNotificaciones;
        public List<NotificacionModel> ListNotificaciones
        {
            get { return listNotificaciones; }
            set { SetProperty(ref listNotificaciones, value); }
        }

        NotificacionModel selectedItemNotificaciones;
        public NotificacionModel SelectedItemNotificaciones
        {
            get { return selectedItemNotificaciones; }
            set { SetProperty(ref selectedItemNotificaciones, value); }
        }

        bool isBussy;
        public bool IsBussy
        {
            get { return isBussy; }
            set { SetProperty(ref isBussy, value); }
        }

        bool _btnEncuestaIsEnabled;
        public bool btnEncuestaIsEnabled
        {
            get { return _btnEncuestaIsEnabled; }
            set { SetProperty(ref _btnEncuestaIsEnabled, value); }
        }

        public ICommand IsBusyCommand { get; set; }
        public ICommand EncuestaCommand { get; set; }

        async void LoadNotificaciones()
        {
            try
            {
                DependencyService.Get<IProgressDialog>().ProgressDialogShow();
                var _user = new DbContext().GetUsuario();
                ServiceClient client = new ServiceClient();
                var opciones = await client.GetListAllWithParam<OpcionesCentroModel>(Configuration.BaseUrl, "pnl/spapp/wsopciones_centro" + "?client=" + _user.Client);
                btnEncuestaIsEnabled = opciones.Encuesta;
                ListNotificaciones = await client.GetListAllWithParam<List<NotificacionModel>>(Configuration.BaseUrl, "pnl/spapp/wsnotificaciones" + "?client=" + _user.Client + "&socio=" + _user.IdUser);
            }
            catch (Exception)
            {
                App.MessageError("No se pudo conectar con el servicio");
            }
            DependencyService.Get<IProgressDialog>().ProgressDialogHide();
            IsBussy = false;
        }

        async void EncuestaCommandExecuted(object item)
        {
            var notificacion = (NotificacionModel)item;
            if (string.IsNullOrEmpty(notificacion.IdEncuesta))
                App.MessageError("Esta notificación no tiene encuesta");
            else
                await Navigation.PushAsync(new MisNotificacionesEncuestaPage(notificacion.IdEncuesta));
        }
    }
}
