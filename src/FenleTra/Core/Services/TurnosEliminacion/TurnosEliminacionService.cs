/*
 * Reaches the service for a centre's schedules, for the students booked in one schedule on a day,
 * and for removing one of those students. Each call first reads the signed-in member from the
 * local database to get the Client value, then builds a query on Configuration.BaseUrl and hands
 * it to the shared ServiceClient. All three calls assume a member is already stored: with none,
 * GetUsuario returns null and reading Client throws.
 */
using FenleTra.Core.Models.TurnosEliminacion;
using FenleTra.DbLocal;
using FenleTra.Models;
using FenleTra.Models.Output.Turnos;
using FenleTra.Services;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenleTra.Core.Services.TurnosEliminación
{
    /// <summary>The centre's schedules, the students booked in one on a date, and their removal.</summary>
    public class TurnosEliminacionService
    {
        /// <summary>
        /// A single ServiceClient per service instance is reused by all three calls.
        /// </summary>
        readonly ServiceClient client = new ServiceClient();

        public Task<List<HorarioOutputModel>> TurnosGetAsync()
        {
            var _user = new DbContext().GetUsuario();
            return client.GetListAllWithParam<List<HorarioOutputModel>>(Configuration.BaseUrl, "pnl/spapp/wsturnero_horarios" + "?client=" + _user.Client);
        }

        public Task<List<AlumnosEliminacionOutputModel>> TurnosDisponiblesAsync(int codEstado, int codProceso, int idHorario, DateTime date)
        {
            var _user = new DbContext().GetUsuario();
            // The date is sent as yyyy-MM-dd, so the time part of date is dropped; the remaining
            // values are appended as plain numbers.
            return client.GetListAllWithParam<List<AlumnosEliminacionOutputModel>>(Configuration.BaseUrl, "pnl/spapp/wsturnero_alumnos_x_fecha" + "?client=" + _user.Client + "&id=" + idHorario + "&fecha=" + date.ToString("yyyy-MM-dd") + "&estado=" + codEstado + "&proceso=" + codProceso);
        }

        public Task<ResponseMessage> EliminarAlumnoAsync(int idHorario, int idPaciente, DateTime date)
        {
            var _user = new DbContext().GetUsuario();
            // Removal goes through the same GET-style call as the lists, and its reply is read as
            // one ResponseMessage rather than a list.
            return client.GetListAllWithParam<ResponseMessage>(Configuration.BaseUrl, "pnl/spapp/wsturnero_eliminar_x_fecha" + "?client=" + _user.Client + "&id=" + idHorario + "&socio=" + idPaciente + "&fecha=" + date.ToString("yyyy-MM-dd"));
        }
    }
}
