/*
 * Shows the centre's recorded class types under the stored member's details. A tap pushes the
 * class list for that type's IdClase.
 */
using FenleTra.DbLocal;
using FenleTra.Models;
using FenleTra.Views.Principal.OnDemand;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;

namespace FenleTra.ViewModels.MasterPrincipal.OnDemand
{
    /// <summary>The recorded class types of the member's centre, under its logo.</summary>
    public class TipoClasesPageViewModel : MasterViewModel
    {
        public TipoClasesPageViewModel()
        {
            // Read once from the local database and exposed for binding; it never changes
            // afterwards.
            User = new DbContext().GetUsuario();
            // The tapped item is cast to TipoClaseModel and only its IdClase is passed on.
            ItemClickCommand = new Command(async item => await Navigation.PushAsync(new ListaClasesPage(((TipoClaseModel)item).IdClase)));
            LoadTipos();
        }

        public Usuario User { get; }

        List<TipoClaseModel> listReservas;
        public List<TipoClaseModel> ListReservas
        {
            get { return listReservas; }
            set { SetProperty(ref listReservas, value); }
        }

        public ICommand ItemClickCommand { get; set; }

        async void LoadTipos()
        {
            // Loaded once in the constructor; no refresh command is offered.
            ListReservas = await Consultar<List<TipoClaseModel>>(u => "wsondemand_tipos?client=" + u.Client);
        }
    }
}
