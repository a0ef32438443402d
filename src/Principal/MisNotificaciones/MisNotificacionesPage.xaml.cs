/*
 * Xamarin.Forms page that builds its XAML-defined layout and binds it to a new notifications view
 * model.
 */
using FenleTra.Controls;
using FenleTra.ViewModels.MasterPrincipal.Notificaciones;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FenleTra.Views.Principal.MisNotificaciones
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MisNotificacionesPage : ContentPage
    {
        public MisNotificacionesPage()
        {
            InitializeComponent();
            // Each page instance creates its own view model, so no state is shared between pages.
            BindingContext = new NotificacionesViewModel();
        }
    }
}
