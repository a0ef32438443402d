/*
 * Describes one schedule returned by TurnosGetAsync. IdHorario, CodEstado and CodProceso are the
 * three numbers TurnosDisponiblesAsync takes alongside a date. Start time and duration stay text
 * as sent.
 */
namespace FenleTra.Models.Output.Turnos
{
    /// <summary>A schedule of the centre: a class at a start time.</summary>
    public class HorarioOutputModel
    {
        public int IdHorario { get; set; }
        public int CodEstado { get; set; }
        public int CodProceso { get; set; }
        public string HoraInicio { get; set; } = string.Empty;
        public string Duracion { get; set; } = string.Empty;
        public string DescripcionConcepto { get; set; } = string.Empty;
        public string TipoClase { get; set; } = string.Empty;
        public string Sala { get; set; } = string.Empty;
        public string Instructor { get; set; } = string.Empty;
    }
}
