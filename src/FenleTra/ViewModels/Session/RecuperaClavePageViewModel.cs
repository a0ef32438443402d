/*
 * Requests a password recovery for a user and document pair. Sending first marks each empty field
 * and stops if either is empty. Otherwise both values go, escaped, to wsrecuperar_clave while the
 * progress dialog shows. The service's own message then appears as a success on status 200 or as
 * an error on any other status, and a failed request shows a fixed connection message instead.
 * Cancelling pops this page.
 */
using FenleTra.Dependency;
using FenleTra.Models;
using FenleTra.Services;
using FenleTra.ViewModels.Base;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace FenleTra.ViewModels.Session
{
    /// <summary>Asks the service for a new password, which it mails to the member.</summary>
    public class RecuperaClavePageViewModel : BindableBase
    {
        public RecuperaClavePageViewModel()
        {
            EnviarCommand = new Command(EnviarCommandExecuted);
            CancelarCommand = new Command(async () => await Application.Current.MainPage.Navigation.PopAsync());
        }

        string usuario;
        public string Usuario
        {
            get { return usuario; }
            set { SetProperty(ref usuario, value); }
        }

        string documento;
        public string Documento
        {
            get { return documento; }
            set { SetProperty(ref documento, value); }
        }

        bool isUsuario;
        public bool IsUsuario
        {
            get { return isUsuario; }
            set { SetProperty(ref isUsuario, value); }
        }

        bool isDocumento;
        public bool IsDocumento
        {
            get { return isDocumento; }
            set { SetProperty(ref isDocumento, value); }
        }

        public ICommand EnviarCommand { get; set; }
        public ICommand CancelarCommand { get; set; }

        async void EnviarCommandExecuted()
        {
            // Both flags are recomputed on every attempt, so an earlier message clears once its
            // field has been filled.
            IsUsuario = string.IsNullOrEmpty(Usuario);
            IsDocumento = string.IsNullOrEmpty(Documento);
            if (IsUsuario || IsDocumento)
                return;

            try
            {
                DependencyService.Get<IProgressDialog>().ProgressDialogShow();
                ServiceClient client = new ServiceClient();
                var response = await client.GetListAllWithParam<ResponseMessage>(Configuration.BaseUrl, "pnl/spapp/wsrecuperar_clave" + "?usuario=" + Uri.EscapeDataString(Usuario) + "&documento=" + Uri.EscapeDataString(Documento));
                DependencyService.Get<IProgressDialog>().ProgressDialogHide();
                // Only 200 counts as success. The page stays open either way, so the member can
                // send again.
                if (response.StatusCode == 200)
                    App.MessageSuccess(response.Mensaje);
                else
                    App.MessageError(response.Mensaje);
            }
            catch (Exception)
            {
                // A failure while reading the response comes after the dialog was already hidden;
                // hiding it here also covers failures of the call itself.
                DependencyService.Get<IProgressDialog>().ProgressDialogHide();
                App.MessageError("No se pudo conectar con el servicio");
            }
        }
    }
}
