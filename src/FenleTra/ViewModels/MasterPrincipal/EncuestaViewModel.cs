/*
 * Lets the member answer one survey. The constructor enables the button and starts loading the
 * survey's title and options. The command sends the picked option and the comment with the survey
 * and booking ids, and disables the button after a successful send. The page's picker binds to
 * ListaPicker and SelectedPicker.
 */
using FenleTra.Models;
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
        /// <summary>
        /// Fixed for the lifetime of the view model and sent with every answer.
        /// </summary>
        readonly string IdEncuesta;
        readonly string IdReserva;

        /// <summary>
        /// A non-null titulo replaces the survey's own title.
        /// </summary>
        public EncuestaViewModel(string idEncuesta, string idReserva, string titulo = null)
        {
            IdEncuesta = idEncuesta;
            IdReserva = idReserva;
            // Assigned through the property so the page receives a change notification.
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
            var encuesta = await Consultar<EncuestaModel>(u => "wsencuesta?client=" + u.Client + "&id=" + IdEncuesta);
            // Example: the booking page passes the booking's class description, which wins; a null
            // titulo falls back to the survey's title, and to null when the survey did not load.
            Titulo = tituloPagina ?? encuesta?.Titulo;
            // Null when the survey did not load, leaving the picker empty.
            ListaPicker = encuesta?.Opciones;
        }

        /// <summary>With no option picked it says so and sends nothing.</summary>
        async void EncuestaCommandExecuted()
        {
            if (SelectedPicker == null)
            {
                // Nothing is sent while no option is picked; the member only sees the message.
                App.MessageError("Debe seleccionar una respuesta");
                return;
            }
            // The comment is URL-escaped and a null comment goes out as empty text;
            // SelectedPicker.Key is the chosen option.
            if (await Enviar(u => "wsencuesta_responder?client=" + u.Client + "&socio=" + u.IdUser + "&id=" + IdEncuesta + "&reserva=" + IdReserva + "&opcion=" + SelectedPicker.Key + "&comentario=" + Uri.EscapeDataString(Comentario ?? "")))
                btnValorarIsEnabled = false;
        }
    }
}
