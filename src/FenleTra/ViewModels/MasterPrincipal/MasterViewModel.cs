using FenleTra.DbLocal;
using FenleTra.Dependency;
using FenleTra.Models;
using FenleTra.Services;
using FenleTra.ViewModels.Base;
using FenleTra.Views.LayoutMaster;
using FenleTra.Views.Session;
using System;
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

        /// <summary>
        /// A GET of the service for the signed-in member, behind the progress dialog; on failure
        /// it says so and gives default(T). Clears IsBusy, as a refresh ends here.
        /// </summary>
        protected async Task<T> Consultar<T>(Func<Usuario, string> ruta)
        {
            var result = default(T);
            try
            {
                DependencyService.Get<IProgressDialog>().ProgressDialogShow();
                var _user = new DbContext().GetUsuario();
                ServiceClient client = new ServiceClient();
                result = await client.GetListAllWithParam<T>(Configuration.BaseUrl, "pnl/spapp/" + ruta(_user));
            }
            catch (Exception)
            {
                App.MessageError("No se pudo conectar con el servicio");
            }
            DependencyService.Get<IProgressDialog>().ProgressDialogHide();
            IsBusy = false;
            return result;
        }

        /// <summary>An action on the service: its message shown as success or error; true when done.</summary>
        protected async Task<bool> Enviar(Func<Usuario, string> ruta)
        {
            var response = await Consultar<ResponseMessage>(ruta);
            if (response?.StatusCode == 200)
                App.MessageSuccess(response.Mensaje);
            else if (response != null)
                App.MessageError(response.Mensaje);
            return response?.StatusCode == 200;
        }

        /// <summary>With no signed-in member left, the session ends and the app returns to sign-in.</summary>
        protected void CerrarSesionPorReglamento()
        {
            if (new DbContext().GetUsuario() == null)
                Application.Current.MainPage = new NavigationPage(new LoginPage());
        }
    }
}
