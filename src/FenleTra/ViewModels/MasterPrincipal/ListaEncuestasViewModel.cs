/*
 * Shared base for survey lists. A subclass supplies the query through Consulta and the answer page
 * through Responder. The base owns the list, the refresh command and the tap command.
 * LoadExperiencia fetches the list with the subclass's query and then turns off the busy flag that
 * a pull-to-refresh had set.
 */
using FenleTra.Models;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;

namespace FenleTra.ViewModels.MasterPrincipal
{
    /// <summary>A list of surveys or questions of the member; a tapped one opens its answer page.</summary>
    public abstract class ListaEncuestasViewModel : MasterViewModel
    {
        protected ListaEncuestasViewModel()
        {
            // The refresh command reloads with the same query as the first load.
            IsBusyCommand = new Command(LoadExperiencia);
            // The tapped item is cast to EncuestaModel; the subclass decides which page to push.
            ItemClickCommand = new Command(async item => await Navigation.PushAsync(Responder((EncuestaModel)item)));
        }

        List<EncuestaModel> listExperiencia;
        public List<EncuestaModel> ListExperiencia
        {
            get { return listExperiencia; }
            set { SetProperty(ref listExperiencia, value); }
        }

        EncuestaModel selectedItemExperiencia;
        public EncuestaModel SelectedItemExperiencia
        {
            get { return selectedItemExperiencia; }
            set { SetProperty(ref selectedItemExperiencia, value); }
        }

        bool isBussy;
        public bool IsBussy
        {
            get { return isBussy; }
            set { SetProperty(ref isBussy, value); }
        }

        public ICommand IsBusyCommand { get; set; }
        public ICommand ItemClickCommand { get; set; }

        /// <summary>The service's path and query for the signed-in member.</summary>
        protected abstract string Consulta(Usuario usuario);

        /// <summary>
        /// Builds the page that answers the tapped survey.
        /// </summary>
        protected abstract Page Responder(EncuestaModel encuesta);

        public async void LoadExperiencia()
        {
            // Consulta is passed as the query builder, so the subclass's override runs for the
            // signed-in member.
            ListExperiencia = await Consultar<List<EncuestaModel>>(Consulta);
            // Cleared even when the reply is null, so the refresh spinner always stops.
            IsBussy = false;
        }
    }
}
