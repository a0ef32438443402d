using FenleTra.DbLocal;
using FenleTra.Dependency;
using FenleTra.Models;
using FenleTra.Services;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;

namespace FenleTra.ViewModels.MasterPrincipal
{
    /// <summary>
    /// Answering a survey (a class rating, a health declaration question, a centre survey): pick
    /// an option, comment, and the service stores the answer.
    /// </summary>
    public class EncuestaViewModel : MasterViewModel
    {
        readonly string IdEncuesta;
        readonly string IdReserva;

        public EncuestaViewModel(string idEncuesta, string idReserva, string titulo = null)
        {
            IdEncuesta = idEncuesta;
            IdReserva = idReserva;
            btnValorarIsEnabled = true;
            EncuestaCommand = new Command(EncuestaCommandExecuted);
            LoadEncuesta(titulo);
        }

        string titulo;
        public string Titulo
        {
            get { return titulo; }
            set { SetProperty(ref titulo, value); }
        }

        List<OpcionModel> listaPicker;
        public List<OpcionModel> ListaPicker
        {
            get { return listaPicker; }
            set { SetProperty(ref listaPicker, value); }
        }

        OpcionModel selectedPicker;
        public OpcionModel SelectedPicker
        {
            get { return selectedPicker; }
            set { SetProperty(ref selectedPicker, value); }
        }

        string comentario;
        public string Comentario
        {
            get { return comentario; }
            set { SetProperty(ref comentario, value); }
        }

        bool _btnValorarIsEnabled;
        public bool btnValorarIsEnabled
        {
            get { return _btnValorarIsEnabled; }
            set { SetProperty(ref _btnValorarIsEnabled, value); }
        }

        public ICommand EncuestaCommand { get; set; }

        async void LoadEncuesta(string tituloPagina)
        {
            try
            {
                DependencyService.Get<IProgressDialog>().ProgressDialogShow();
                var _user = new DbContext().GetUsuario();
                ServiceClient client = new ServiceClient();
                var encuesta = await client.GetListAllWithParam<EncuestaModel>(Configuration.BaseUrl, "pnl/spapp/wsencuesta" + "?client=" + _user.Client + "&id=" + IdEncuesta);
                Titulo = tituloPagina ?? encuesta.Titulo;
                ListaPicker = encuesta.Opciones;
            }
            catch (Exception)
            {
                App.MessageError("No se pudo cargar la encuesta");
            }
            DependencyService.Get<IProgressDialog>().ProgressDialogHide();
        }

        /// <summary>With no option picked it says so and sends nothing.</summary>
        async void EncuestaCommandExecuted()
        {
            if (SelectedPicker == null)
            {
                App.MessageError("Debe seleccionar una respuesta");
                return;
            }
            try
            {
                DependencyService.Get<IProgressDialog>().ProgressDialogShow();
                var _user = new DbContext().GetUsuario();
                ServiceClient client = new ServiceClient();
                var response = await client.GetListAllWithParam<ResponseMessage>(Configuration.BaseUrl, "pnl/spapp/wsencuesta_responder" + "?client=" + _user.Client + "&socio=" + _user.IdUser + "&id=" + IdEncuesta + "&reserva=" + IdReserva + "&opcion=" + SelectedPicker.Key + "&comentario=" + Uri.EscapeDataString(Comentario ?? ""));
                DependencyService.Get<IProgressDialog>().ProgressDialogHide();
                if (response.StatusCode == 200)
                {
                    btnValorarIsEnabled = false;
                    App.MessageSuccess(response.Mensaje);
                }
                else
                    App.MessageError(response.Mensaje);
            }
            catch (Exception)
            {
                DependencyService.Get<IProgressDialog>().ProgressDialogHide();
                App.MessageError("No se pudo conectar con el servicio");
            }
        }
    }
}
