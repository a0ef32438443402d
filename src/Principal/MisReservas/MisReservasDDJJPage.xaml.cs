/*
 * Page built from a reservation id, whose view model reloads its data every time the page appears.
 */
using FenleTra.ViewModels.MasterPrincipal.MisReservas;
using Xamarin.Forms;

namespace FenleTra.Views.Principal.MisReservas
{
    public partial class MisReservasDDJJPage : ContentPage
    {
        public MisReservasDDJJPage(string IdReserva)
        {
            InitializeComponent();
            BindingContext = new MisReservasDDJJPageViewModel(IdReserva);
        }

        /// <summary>
        /// The as-cast skips loading when BindingContext holds another type.
        /// </summary>
        protected override void OnAppearing()
        {
            (BindingContext as MisReservasDDJJPageViewModel)?.LoadExperiencia();
        }
    }
}
