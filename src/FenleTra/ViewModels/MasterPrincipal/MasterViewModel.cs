using FenleTra.DbLocal;
using FenleTra.ViewModels.Base;
using FenleTra.Views.LayoutMaster;
using FenleTra.Views.Session;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace FenleTra.ViewModels.MasterPrincipal
{
    /// <summary>What the menu's pages share: the home command, busy flag and alerts.</summary>
    public class MasterViewModel : BindableBase
    {
        public MasterViewModel()
        {
            homeCommand = new Command(() => (Application.Current.MainPage as MasterPage)?.Home());
        }

        public ICommand homeCommand { get; set; }

        /// <summary>The navigation of the section shown in the menu.</summary>
        protected INavigation Navigation => ((FlyoutPage)Application.Current.MainPage).Detail.Navigation;

        public bool BlockBackButton { get; set; }

        bool isBusy;
        public bool IsBusy
        {
            get { return isBusy; }
            set { SetProperty(ref isBusy, value); }
        }

        protected bool Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null) => SetProperty(ref field, value, propertyName);

        protected bool SetValue<T>(ref T field, T value, [CallerMemberName] string propertyName = null) => SetProperty(ref field, value, propertyName);

        protected Task ShowMessage(string title, string message) => Application.Current.MainPage.DisplayAlert(title, message, "Aceptar");

        protected Task<bool> ShowMessageYesNoWithResult(string message, string accept, string cancel) => Application.Current.MainPage.DisplayAlert("Confirmar", message, accept, cancel);

        /// <summary>With no signed-in member left, the session ends and the app returns to sign-in.</summary>
        protected void CerrarSesionPorReglamento()
        {
            if (new DbContext().GetUsuario() == null)
                Application.Current.MainPage = new NavigationPage(new LoginPage());
        }
    }
}
