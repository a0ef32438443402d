/*
 * Xamarin.Forms page whose XAML bindings resolve against a view model built from the two strings
 * passed to its constructor.
 */
using FenleTra.ViewModels.MasterPrincipal.Turnos;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FenleTra.Views.Principal.MisTurnos {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailTurnosPage : ContentPage {
        public DetailTurnosPage( string Id,string turnoFecha) {
            InitializeComponent();
            // Assigned after InitializeComponent, so the context flows down to the XAML-created
            // child elements.
            BindingContext = new DetailTurnosPageLayoutViewModel (Id, turnoFecha);
        }
    }
}
