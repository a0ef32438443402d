/*
 * Xamarin.Forms page that builds its XAML layout, then binds it to a view model built from the
 * constructor arguments.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FenleTra.ViewModels.Session;

namespace FenleTra.Views.Session
{
    public partial class LoginSeleccion : ContentPage
	{
        public LoginSeleccion (string Documento,bool IsToggle)
		{           
            InitializeComponent();
            
            // Assigned after InitializeComponent, so the XAML bindings resolve against this view
            // model.
            BindingContext = new LoginSeleccionViewModel(Documento, IsToggle);
		}
	}
}
