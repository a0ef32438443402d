/*
 * Loads the schedules offered for removing bookings, picks one, and lists the students booked on
 * it for the stored date. The student list comes from TurnosEliminacionService. The constructor
 * builds the commands, then starts InitializeAsync without awaiting it, so data arrives after the
 * page is shown. Loads run in this order: GetTurnosAsync fetches schedules and selects the first.
 * Each change of SelectedHorarioTurno starts GetTurnosDisponiblesAsync, which maps the service
 * rows into ListAlumnosEliminacion. QuitarTurno removes one student after confirmation and reloads
 * the list.
 */
using FenleTra.Core.Models.TurnosEliminacion;
using FenleTra.Core.Services.TurnosEliminación;
using FenleTra.Models.Output.Turnos;
using FenleTra.Views.LayoutMaster;
using FenleTra.Views.Principal.MisTurnos;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace FenleTra.ViewModels.MasterPrincipal.Turnos
{
    public class TurnosPageViewModel : MasterViewModel
    {
        #region Services
        /// <summary>
        /// One service instance per view model, used for schedules, bookings and removals.
        /// </summary>
        private TurnosEliminacionService TurnosEliminacionService = new TurnosEliminacionService();
        #endregion
        #region Miembros

        #region Miembros publicos
        public List<HorarioOutputModel>? _ListCombosTurno;
        public List<HorarioOutputModel>? ListCombosTurno { get => _ListCombosTurno; set => Set(ref _ListCombosTurno, value); }

        private HorarioOutputModel? _selectedHorarioTurno;
        /// <summary>
        /// Setting this property starts a new student load through SetSelectedHorarioTurno.
        /// </summary>
        public HorarioOutputModel SelectedHorarioTurno { get => _selectedHorarioTurno; set => SetSelectedHorarioTurno(ref _selectedHorarioTurno, value); }

        List<AlumnosEliminacionOutputModel>? _ListAlumnosEliminacion;
        public List<AlumnosEliminacionOutputModel>? ListAlumnosEliminacion { get => _ListAlumnosEliminacion; set => Set(ref _ListAlumnosEliminacion, value); }

        public Command EliminarAlumnoCommand { get; set; }
        public Command ItemClickCommand { get; set; }
        public Command IsBusyCommand { get; set; }
        /// <summary>
        /// Date used for the booking query, for removals and for the detail page.
        /// </summary>
        public DateTime Date { get; set; }
        public DateTime StartDate { get; set; }
        #endregion

        #region Miembros privados

        List<TurnosOutputModel>? _turnosPacientes;
        List<TurnosOutputModel>? turnosPacientes { get => _turnosPacientes; set => Set(ref _turnosPacientes, value); }
        #endregion
        #endregion

        #region Constructor
        public TurnosPageViewModel(string sede)
        {
            // Falls back to the current time when the preference was never stored.
            Date = Preferences.Get("FechaMayorEliminacion", DateTime.Now);
            // Five days after construction.
            StartDate = DateTime.Now.AddDays(5);
            BlockBackButton = true;

            if (turnosPacientes == null)
                turnosPacientes = new List<TurnosOutputModel>();

            if (ListCombosTurno == null)
                ListCombosTurno = new List<HorarioOutputModel>();

            // Its parameter is the student to remove.
            EliminarAlumnoCommand = new Command(async (alumnoSeleccionado) => { await QuitarTurno(alumnoSeleccionado); });
            // The parameter must be a HorarioOutputModel. The detail page gets its IdHorario as
            // text and Date formatted as zero-padded year-month-day.
            ItemClickCommand = new Command(async (horario) => await Navigation.PushAsync(new DetailTurnosPage(((HorarioOutputModel)horario).IdHorario.ToString(), Date.ToString("yyyy-MM-dd"))));
            // GetTurnosAsync catches its own errors, so IsBusy is cleared even when the reload
            // fails.
            IsBusyCommand = new Command(async () => { await GetTurnosAsync(); IsBusy = false; });
            // Gives the first load a non-null selection, so formatearturno and the service call
            // can read its fields.
            SelectedHorarioTurno = new HorarioOutputModel();
            InitializeAsync();
        }
        #endregion

        #region Metodos Privados
        /// <summary>
        /// Schedules load first so that the second call runs against the schedule just selected.
        /// </summary>
        private async Task InitializeAsync()
        {
            await GetTurnosAsync();
            await GetTurnosDisponiblesAsync();
        }

        private async Task GetTurnosAsync()
        {

            try
            {
                CerrarSesionPorReglamento();
                var result = await TurnosEliminacionService.TurnosGetAsync();

                ListCombosTurno = result;

                // Duracion gets a unit suffix and the concept gets the class type, e.g. Duracion
                // "45" becomes "45 MINUTOS".
                foreach (var item in ListCombosTurno)
                {
                    item.Duracion += " MINUTOS";
                    item.DescripcionConcepto = item.DescripcionConcepto + " " + item.TipoClase;
                }

                // An empty list selects a blank model; otherwise the first schedule is chosen. A
                // null result already throws in the loop above, and the catch turns that into the
                // error message.
                SelectedHorarioTurno = ListCombosTurno != null && ListCombosTurno.Count == 0 ? new HorarioOutputModel() : ListCombosTurno[0];

                // Reloads the students for the schedule chosen above.
                await GetTurnosDisponiblesAsync();
            }
            catch (Exception ex)
            {
                await ShowMessage("Ocurrió un error al obtener el horario del turno", ex.Message);
            }

        }

        private async Task GetTurnosDisponiblesAsync()
        {
            try
            {
                // Normalises the start time before the query.
                formatearturno();


                // The stored id of the current user, 0 when absent; it decides which row shows its
                // detail.
                var IdPaciente = Preferences.Get("IdPacienteMaster", 0);
                // Captured before the await so the check below can compare it with the selection
                // at reply time.
                var horario = SelectedHorarioTurno;
                var result = await TurnosEliminacionService.TurnosDisponiblesAsync(SelectedHorarioTurno.CodEstado, SelectedHorarioTurno.CodProceso, SelectedHorarioTurno.IdHorario, Date);
                // A reply for a schedule that is no longer the selected one is dropped.
                if (horario != SelectedHorarioTurno)
                    return;

                // Replaced with a fresh list, so a null or empty reply leaves the view with no
                // students.
                ListAlumnosEliminacion = new List<AlumnosEliminacionOutputModel>();

                if (result != null && result.Count > 0)
                {

                    if (ListAlumnosEliminacion != null)
                    {

                        foreach (var eliminacion in result)
                        {
                            // The id fields shift by one: the source IdPaciente lands in
                            // IdPaciente2, IdPaciente2 in IdPaciente3, and so on. Later code reads
                            // IdPaciente2 as the student's id.
                            ListAlumnosEliminacion.Add(new AlumnosEliminacionOutputModel()
                            {
                                ApellidoPaciente = eliminacion.ApellidoPaciente,
                                CodEvento = eliminacion.CodEvento,
                                CodEvento2 = eliminacion.CodEvento2,
                                CodEvento3 = eliminacion.CodEvento3,
                                CodEvento4 = eliminacion.CodEvento4,
                                CodEventoProceso = eliminacion.CodEventoProceso,
                                CodEventoProceso2 = eliminacion.CodEventoProceso2,
                                CodEventoProceso3 = eliminacion.CodEventoProceso3,
                                CodEventoProceso4 = eliminacion.CodEventoProceso4,
                                EstadoRegistro = eliminacion.EstadoRegistro,
                                Fecha = eliminacion.Fecha,
                                FechaConcluye = eliminacion.FechaConcluye,
                                IdPaciente2 = eliminacion.IdPaciente,
                                IdPaciente3 = eliminacion.IdPaciente2,
                                IdPaciente4 = eliminacion.IdPaciente3,
                                IdPaciente5 = eliminacion.IdPaciente4,
                                NombrePaciente = eliminacion.NombrePaciente,
                                TelefonoCelular = eliminacion.TelefonoCelular
                            });
                        }

                        // Rows with a student id are always kept. Rows without one are dropped if
                        // any of the four event codes is 0. Example: IdPaciente2 0, CodEvento 5,
                        // CodEvento3 0 is removed by the third call.
                        ListAlumnosEliminacion.RemoveAll(x => x.IdPaciente2 == 0 && x.CodEvento == 0);
                        ListAlumnosEliminacion.RemoveAll(x => x.IdPaciente2 == 0 && x.CodEvento2 == 0);
                        ListAlumnosEliminacion.RemoveAll(x => x.IdPaciente2 == 0 && x.CodEvento3 == 0);
                        ListAlumnosEliminacion.RemoveAll(x => x.IdPaciente2 == 0 && x.CodEvento4 == 0);

                        foreach (var item in ListAlumnosEliminacion)
                        {
                            // Only rows whose student id equals the stored user id show their
                            // detail.
                            item.ShowDetalle = item.IdPaciente2 == IdPaciente;
                        }
                        // The rows were added after the list was set, so its bindings are told again.
                        OnPropertyChanged(nameof(ListAlumnosEliminacion));
                    }
                }

            }
            catch (Exception ex)
            {
                await ShowMessage("Ocurrió un error al cargar los datos", ex.Message);
            }

        }

        /// <summary>
        /// Compares references, so assigning the object already selected starts no load. Null is
        /// ignored, so the selection never becomes null through the property.
        /// </summary>
        private void SetSelectedHorarioTurno(ref HorarioOutputModel? field, HorarioOutputModel value)
        {

            if (field != value)
            {
                if (value != null)
                {
                    SetValue(ref _selectedHorarioTurno, value);
                    // Discarded task: overlapping calls can finish out of order; only the reply
                    // for the schedule still selected sets the list.
                    _ = GetTurnosDisponiblesAsync();
                }
            }
        }

        /// <summary>
        /// Asks for confirmation about the student passed in, has the service remove that booking
        /// and reloads the students.
        /// </summary>
        private async Task QuitarTurno(object alumnoSeleccionado)
        {
            // The command parameter must be an AlumnosEliminacionOutputModel.
            var alumno = (AlumnosEliminacionOutputModel)alumnoSeleccionado;
            bool result = await ShowMessageYesNoWithResult("¿Estas seguro de que quieres eliminar a " + alumno.NombrePaciente + " " + alumno.ApellidoPaciente + "?", "Aceptar", "Cancelar");

            if (result)
            {
                try
                {
                    // Removal uses the selected schedule, the mapped student id in IdPaciente2 and
                    // the same Date the list was loaded for.
                    var response = await TurnosEliminacionService.EliminarAlumnoAsync(SelectedHorarioTurno.IdHorario, alumno.IdPaciente2, Date);
                    // Only status 200 counts as success; any other status shows the service's
                    // message.
                    if (response.StatusCode == 200)
                        await ShowMessage("El alumno fue eliminado de tu turno", "Listo");
                    else
                        await ShowMessage("Error", response.Mensaje);
                }
                catch (Exception ex)
                {
                    await ShowMessage("Ocurrió un error al eliminar el alumno", ex.Message);
                }
                // Reloads after success, failure or exception alike, but only when the user
                // confirmed.
                await GetTurnosDisponiblesAsync();
            }
        }

        /// <summary>
        /// Pads a seven-character time with a leading zero, e.g. "9:00:00" becomes "09:00:00". It
        /// changes the selected model in place, so later calls leave it as is.
        /// </summary>
        void formatearturno()
        {
            if (SelectedHorarioTurno.HoraInicio.Length == 7)
            {
                SelectedHorarioTurno.HoraInicio = "0" + SelectedHorarioTurno.HoraInicio;
            }
        }
        #endregion


    }

    #region Modelos
    /// <summary>
    /// Data shape with booking fields and a two-dimensional grid of removal rows.
    /// </summary>
    public class AlumnosEliminacionOutputModelWrapper
    {
        public int ScheduledEnrollment { get; set; }
        public long IdPacienteRegistro { get; set; }
        public string ReservedTime { get; set; } = string.Empty;
        public string Delay { get; set; } = string.Empty;
        public int IdPaciente { get; set; }
        public DateTimeOffset Date { get; set; }
        public AlumnosEliminacionOutputModel[,] Eliminaciones { get; set; }
    }

    /// <summary>
    /// Row type of the private turnosPacientes list the constructor sets up.
    /// </summary>
    public class TurnosOutputModel
    {
        public int IdPaciente { get; set; }
        public string NombrePaciente { get; set; } = string.Empty;

        public string? Sede { get; set; }

        public DateTime FechaReserva { get; set; }

        public bool MostrarDetalle { get; set; }
    }

    /// <summary>
    /// Holds two lists of bookings.
    /// </summary>
    public class TurnosReservaOutputModelWrapper
    {
        public List<TurnosOutputModel> lista1 { get; set; }
        public List<TurnosOutputModel> lista2 { get; set; }
    }

    #region Agregar Modelo Reserva
    /// <summary>
    /// Same booking fields as the removal wrapper, carrying a list of booking wrappers instead of a
    /// grid.
    /// </summary>
    public class AddReserva
    {
        public int ScheduledEnrollment { get; set; }
        public long IdPacienteRegistro { get; set; }
        public string ReservedTime { get; set; } = string.Empty;
        public string Delay { get; set; } = string.Empty;
        public int IdPaciente { get; set; }
        public DateTimeOffset Date { get; set; }
        public List<TurnosReservaOutputModelWrapper> Reservas { get; set; }
    }

    #endregion
    #endregion
}
