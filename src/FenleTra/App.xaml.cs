using FenleTra.DbLocal;
using FenleTra.Views.LayoutMaster;
using FenleTra.Views.Session;
using Xamarin.Forms;

namespace FenleTra
{
    public partial class App : Application
    {
        /// <summary>Screen width and height, set by the platform head before the app starts.</summary>
        public static double Ancho;
        public static double Alto;

        public App()
        {
            InitializeComponent();
            // A member who signed in with "Recuerdame" on opens straight on the menu.
            var usuario = new DbContext().GetUsuario();
            MainPage = usuario != null && usuario.Recuerdame ? (Page)new MasterPage() : new NavigationPage(new LoginPage());
        }

        public static async void MessageSuccess(string mensaje)
        {
            await Current.MainPage.DisplayAlert("Listo", mensaje, "Aceptar");
        }

        public static async void MessageError(string mensaje)
        {
            await Current.MainPage.DisplayAlert("Error", mensaje, "Aceptar");
        }
    }
}
