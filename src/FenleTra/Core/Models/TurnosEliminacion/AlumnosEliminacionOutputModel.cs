/*
 * Holds one row of the list that TurnosDisponiblesAsync returns, filled from the service's reply.
 * The string members start as empty strings, so a reply that leaves one out yields empty text
 * rather than null. The numbered ids and event codes sit side by side exactly as the reply carries
 * them.
 */
using System;

namespace FenleTra.Core.Models.TurnosEliminacion
{
    /// <summary>A student booked in a schedule on a date, as the service lists them.</summary>
    public class AlumnosEliminacionOutputModel
    {
        public int IdPaciente { get; set; }
        public int IdPaciente2 { get; set; }
        public int IdPaciente3 { get; set; }
        public int IdPaciente4 { get; set; }
        public int IdPaciente5 { get; set; }
        public string NombrePaciente { get; set; } = string.Empty;
        public string ApellidoPaciente { get; set; } = string.Empty;
        public string TelefonoCelular { get; set; } = string.Empty;
        public int CodEvento { get; set; }
        public int CodEvento2 { get; set; }
        public int CodEvento3 { get; set; }
        public int CodEvento4 { get; set; }
        public int CodEventoProceso { get; set; }
        public int CodEventoProceso2 { get; set; }
        public int CodEventoProceso3 { get; set; }
        public int CodEventoProceso4 { get; set; }
        public string EstadoRegistro { get; set; } = string.Empty;
        /// <summary>
        /// Fecha and FechaConcluye are DateTime values, so a reply without them leaves
        /// DateTime.MinValue.
        /// </summary>
        public DateTime Fecha { get; set; }
        public DateTime FechaConcluye { get; set; }
        public bool ShowDetalle { get; set; }
    }
}
