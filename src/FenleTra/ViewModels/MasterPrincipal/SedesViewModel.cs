/*
 * Base for pages that list the centre's venues. Construction loads them through Consultar,
 * IsBusyCommand reloads them, and a tapped item is cast to SedeModel and passed to Abrir, which
 * each subclass defines.
 */
using FenleTra.Models;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;

namespace FenleTra.ViewModels.MasterPrincipal
{
    /// <summary>The venues of the member's centre; each page says what a tapped venue opens.</summary>
    public abstract class SedesViewModel : MasterViewModel
    {
        protected SedesViewModel()
        {
            IsBusyCommand = new Command(LoadSedes);
            // The command is built in the base constructor but only calls Abrir on a tap. By then
            // the subclass's own constructor has finished.
            ItemClickCommand = new Command(item => Abrir((SedeModel)item));
            LoadSedes();
        }

        List<SedeModel> listReservas;
        public List<SedeModel> ListReservas
        {
            get { return listReservas; }
            set { SetProperty(ref listReservas, value); }
        }

        public ICommand IsBusyCommand { get; set; }
        public ICommand ItemClickCommand { get; set; }

        protected abstract void Abrir(SedeModel sede);

        async void LoadSedes()
        {
            ListReservas = await Consultar<List<SedeModel>>(u => "wssedes?client=" + u.Client);
        }
    }
}
