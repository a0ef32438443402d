/*
 * Xamarin.Forms page that loads its XAML layout and binds it to a view model built from two id
 * strings.
 */
using FenleTra.ViewModels.MasterPrincipal.MisReservas;
using Xamarin.Forms;

namespace FenleTra.Views.Principal.MiExperiencia
{
	public partial class MisReservasDDJJEncuestaPage : ContentPage
	{
		public MisReservasDDJJEncuestaPage(string IdEncuesta,string IdReserva)
		{
			InitializeComponent();

            // Both ids pass straight through to the view model, in the same order.
            BindingContext = new MisReservasDDJJEncuestaPageViewModel(IdEncuesta, IdReserva);
		}
	}
}
