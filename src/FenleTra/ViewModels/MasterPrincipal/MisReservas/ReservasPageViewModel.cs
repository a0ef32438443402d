/*
 * Lists the member's bookings and the actions the centre allows on them. Each load first reads the
 * centre's options, sets the four flags the page binds to its buttons and cancel icon, and only
 * then fetches the bookings, so the flags are in place before rows appear. Tapping a row tries to
 * cancel it, and a successful cancel reloads both options and bookings. The three button commands
 * push the survey, permit and health declaration pages for the row's booking.
 */
using FenleTra.Models;
using FenleTra.Views.Principal.MisReservas;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;

namespace FenleTra.ViewModels.MasterPrincipal.MisReservas
{
    /// <summary>The member's bookings, and what the centre lets the member do with each.</summary>
    public class ReservasPageViewModel : MasterViewModel
    {
        public ReservasPageViewModel()
        {
            IsBusyCommand = new Command(LoadReservas);
            // Every row tap comes here; CancelarReserva itself checks whether cancelling is
            // allowed.
            ItemClickCommand = new Command(item => CancelarReserva((ReservaModel)item));
            // The booking's class description is passed along with the survey and booking ids.
            EncuestaCommand = new Command(async item => { var r = (ReservaModel)item; await Navigation.PushAsync(new MisReservasEncuestaPage(r.IdEncuesta, r.IdReserva, r.DescripcionConcepto)); });
            PermisoCommand = new Command(async item => await Navigation.PushAsync(new MisReservasPermisoPage(((ReservaModel)item).IdReserva)));
            DDJJCommand = new Command(async item => await Navigation.PushAsync(new MisReservasDDJJPage(((ReservaModel)item).IdReserva)));
            LoadReservas();
        }

        List<ReservaModel> listhistorialReserva;
        public List<ReservaModel> ListhistorialReserva
        {
            get { return listhistorialReserva; }
            set { SetProperty(ref listhistorialReserva, value); }
        }

        ReservaModel selectedItemHistorial;
        public ReservaModel SelectedItemHistorial
        {
            get { return selectedItemHistorial; }
            set { SetProperty(ref selectedItemHistorial, value); }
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

        bool _btnPermisoIsEnabled;
        public bool btnPermisoIsEnabled
        {
            get { return _btnPermisoIsEnabled; }
            set { SetProperty(ref _btnPermisoIsEnabled, value); }
        }

        bool _btnDDJJIsEnabled;
        public bool btnDDJJIsEnabled
        {
            get { return _btnDDJJIsEnabled; }
            set { SetProperty(ref _btnDDJJIsEnabled, value); }
        }

        bool _imgCancelarIsVisible;
        public bool imgCancelarIsVisible
        {
            get { return _imgCancelarIsVisible; }
            set { SetProperty(ref _imgCancelarIsVisible, value); }
        }

        public ICommand IsBusyCommand { get; set; }
        public ICommand ItemClickCommand { get; set; }
        public ICommand EncuestaCommand { get; set; }
        public ICommand PermisoCommand { get; set; }
        public ICommand DDJJCommand { get; set; }

        async void LoadReservas()
        {
            // With no reply a fresh OpcionesCentroModel stands in, so the flags take its default
            // values instead of throwing.
            var opciones = await Consultar<OpcionesCentroModel>(u => "wsopciones_centro?client=" + u.Client) ?? new OpcionesCentroModel();
            btnEncuestaIsEnabled = opciones.Encuesta;
            btnPermisoIsEnabled = opciones.Permiso;
            btnDDJJIsEnabled = opciones.DDJJ;
            imgCancelarIsVisible = opciones.Cancelar;
            // Fetched after the options on purpose, so the row actions are known when the list
            // shows.
            ListhistorialReserva = await Consultar<List<ReservaModel>>(u => "wsreservas_socio?client=" + u.Client + "&socio=" + u.IdUser);
            // Cleared even when the list is null, which stops the refresh spinner.
            IsBussy = false;
        }

        /// <summary>Where the centre allows it, cancels the tapped booking after confirmation.</summary>
        async void CancelarReserva(ReservaModel reserva)
        {
            // Short-circuits: when the centre disallows cancelling, no dialog appears and nothing
            // is sent. Otherwise the member must confirm with "Aceptar".
            if (!imgCancelarIsVisible || !await ShowMessageYesNoWithResult("¿Cancelar la reserva de " + reserva.DescripcionConcepto + " del " + reserva.Fecha + "?", "Aceptar", "Cancelar"))
                return;
            // Only a successful cancel reloads, which fetches the options and the bookings again.
            if (await Enviar(u => "wsreserva_cancelar?client=" + u.Client + "&socio=" + u.IdUser + "&id=" + reserva.IdReserva))
                LoadReservas();
        }
    }
}
