/*
 * Builds the profile page from its compiled XAML and binds its controls to a fresh PerfilViewModel
 * created for each page instance.
 */
using FenleTra.ViewModels.MasterPrincipal.Perfil;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FenleTra.Views.Principal.MiPerfil
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MiPerfilPage : ContentPage
    {
        public MiPerfilPage()
        {
            InitializeComponent();
            BindingContext = new PerfilViewModel();
        }
    }
}
