using FenleTra.Models;
using FenleTra.Views.Principal.MiExperiencia;
using Xamarin.Forms;

namespace FenleTra.ViewModels.MasterPrincipal.MisReservas
{
    /// <summary>The health declaration questions of a booking; answered ones are marked. The page loads them each time it appears.</summary>
    public class MisReservasDDJJPageViewModel : ListaEncuestasViewModel
    {
        readonly string IdReserva;

        public MisReservasDDJJPageViewModel(string IdReserva)
        {
            this.IdReserva = IdReserva;
        }

        protected override string Consulta(Usuario u) => "wsddjj_preguntas?client=" + u.Client + "&socio=" + u.IdUser + "&reserva=" + IdReserva;

        protected override Page Responder(EncuestaModel encuesta) => new MisReservasDDJJEncuestaPage(encuesta.IdEncuesta, IdReserva);
    }
}
