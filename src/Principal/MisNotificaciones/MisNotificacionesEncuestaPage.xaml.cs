/*
 * Shows a survey notification page: the constructor builds the XAML-defined layout, then binds it
 * to a view model created from the given survey id.
 */
using FenleTra.ViewModels.MasterPrincipal.Notificaciones;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace FenleTra.Views.Principal.MisNotificaciones
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MisNotificacionesEncuestaPage : ContentPage
    {
        public MisNotificacionesEncuestaPage(string IdEncuesta)
        {
            InitializeComponent();
            // The XAML bindings resolve against this view model, which receives the survey id
            // unchanged.
            this.BindingContext = new NotificacionesEncuestaViewModel(IdEncuesta);
        }
    }
}
