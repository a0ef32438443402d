/*
 * Lists the recorded classes of one class type. Every load fetches the type's name for the title
 * and then the classes, both with the same IdClase. A tap pushes the gif page when the class's
 * Link ends in ".gif" and the video page otherwise.
 */
using FenleTra.Models;
using FenleTra.Views.Principal.OnDemand;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;

namespace FenleTra.ViewModels.MasterPrincipal.OnDemand
{
    /// <summary>The recorded classes of a type; a gif opens its gif page, a video its video page.</summary>
    public class ListaClasesPageViewModel : MasterViewModel
    {
        /// <summary>
        /// Fixed at construction and sent as id for the title and as tipo for the list.
        /// </summary>
        readonly string IdClase;

        public ListaClasesPageViewModel(string idClase)
        {
            IdClase = idClase;
            IsBusyCommand = new Command(LoadClases);
            ItemClickCommand = new Command(async item =>
            {
                var clase = (ListaClasesModel)item;
                // EndsWith here is a case-sensitive, culture-aware check: ".GIF" goes to the video
                // page, and a null Link throws.
                await Navigation.PushAsync(clase.Link.EndsWith(".gif") ? (Page)new OnDemandGifPage(clase) : new OnDemandEjercicios(clase));
            });
            LoadClases();
        }

        string typeSubPlan;
        public string TypeSubPlan
        {
            get { return typeSubPlan; }
            set { SetProperty(ref typeSubPlan, value); }
        }

        List<ListaClasesModel> listEjercicios;
        public List<ListaClasesModel> ListEjercicios
        {
            get { return listEjercicios; }
            set { SetProperty(ref listEjercicios, value); }
        }

        public ICommand IsBusyCommand { get; set; }
        public ICommand ItemClickCommand { get; set; }

        async void LoadClases()
        {
            // A null reply leaves the title null.
            TypeSubPlan = (await Consultar<TipoClaseModel>(u => "wsondemand_tipo?client=" + u.Client + "&id=" + IdClase))?.Clase;
            // Requested only after the title arrives.
            ListEjercicios = await Consultar<List<ListaClasesModel>>(u => "wsondemand_clases?client=" + u.Client + "&tipo=" + IdClase);
        }
    }
}
