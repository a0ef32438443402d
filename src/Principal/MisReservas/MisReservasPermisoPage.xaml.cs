/*
 * A Xamarin.Forms page that binds its compiled XAML layout to a view model created from the
 * constructor's IdReserva.
 */
using FenleTra.ViewModels.MasterPrincipal.MisReservas;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FenleTra.Views.Principal.MisReservas
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MisReservasPermisoPage : ContentPage
	{
		public MisReservasPermisoPage(string IdReserva)
		{
			InitializeComponent();
			// Set after InitializeComponent, so the XAML-declared bindings resolve against this
			// view model.
			BindingContext = new ReservasPermisoPageViewModel(IdReserva);
		}
	}
}
