/*
 * Lists the member's notifications. Like the bookings page, each load reads the centre's options
 * first to enable or disable the survey button, then fetches the notifications and clears the busy
 * flag. The survey command opens the survey tied to a notification, or shows an error when it has
 * none.
 */
using FenleTra.Models;
using FenleTra.Views.Principal.MisNotificaciones;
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
            // A null reply or missing options disable the survey button.
            btnEncuestaIsEnabled = (await Consultar<OpcionesCentroModel>(u => "wsopciones_centro?client=" + u.Client))?.Encuesta ?? false;
            ListNotificaciones = await Consultar<List<NotificacionModel>>(u => "wsnotificaciones?client=" + u.Client + "&socio=" + u.IdUser);
            // Cleared after the list arrives, even when it is null.
            IsBussy = false;
        }

        async void EncuestaCommandExecuted(object item)
        {
            var notificacion = (NotificacionModel)item;
            // A null or empty survey id shows the error and pushes no page.
            if (string.IsNullOrEmpty(notificacion.IdEncuesta))
                App.MessageError("Esta notificación no tiene encuesta");
            else
                await Navigation.PushAsync(new MisNotificacionesEncuestaPage(notificacion.IdEncuesta));
        }
    }
}
