/*
 * Lists the centre's surveys for the member and opens the experiences answer page for a tapped
 * one.
 */
using FenleTra.Models;
using FenleTra.Views.Principal.MiExperiencia;
using Xamarin.Forms;

namespace FenleTra.ViewModels.MasterPrincipal.Experiencia
{
    /// <summary>The centre's surveys that the member has not answered yet.</summary>
    public class ExperienciasPageViewModel : ListaEncuestasViewModel
    {
        public ExperienciasPageViewModel()
        {
            // The base constructor has already created the commands, and it does not load anything
            // itself, so each subclass starts the first load.
            LoadExperiencia();
        }

        protected override string Consulta(Usuario u) => "wsencuestas_socio?client=" + u.Client + "&socio=" + u.IdUser;

        protected override Page Responder(EncuestaModel encuesta) => new MisExperienciasEncuestaPage(encuesta.IdEncuesta);
    }
}
