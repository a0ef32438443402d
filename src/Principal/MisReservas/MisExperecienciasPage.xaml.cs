/*
 * Code-behind for a XAML page that builds its layout, then binds it to a new experiences view
 * model.
 */
using FenleTra.ViewModels.MasterPrincipal.Experiencia;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FenleTra.Views.Principal.MisReservas
{
	public partial class MisExperecienciasPage : ContentPage
	{
		public MisExperecienciasPage()
		{
			this.InitializeComponent();
            // Each page instance creates its own view model, so no binding state is shared between
            // pages.
            this.BindingContext = new ExperienciasPageViewModel();
		}
	}
}
