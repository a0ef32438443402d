/*
 * Code-behind for a page that compiles its XAML at build time and makes a view model, built from
 * the three strings it receives, its binding context.
 */
using Newtonsoft.Json;
using FenleTra.ViewModels.MasterPrincipal.MisReservas;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace FenleTra.Views.Principal.MisReservas
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MisReservasEncuestaPage : ContentPage
    {
        public MisReservasEncuestaPage(string Id,string IdReserva,string Descripcion_concepto)
        {
            InitializeComponent();
            // The three constructor strings pass unchanged, in the same order, to the view model.
            BindingContext = new ReservasEncuestaPageViewModel(Id, IdReserva, Descripcion_concepto);
        }
    }
}
