/*
 * Signs a member in, or starts registration. Login first flags every empty field and stops if any
 * is empty. Otherwise it sends user, document and password to the service. A non-200 status shows
 * the service's message; several accounts lead to LoginSeleccion; a single account goes to
 * Ingresar, which LoginSeleccion also calls. Registration fetches all venues, lets the member pick
 * one from an action sheet, and moves on to the card scan. The progress dialog wraps each request
 * and is hidden on both success and error.
 */
using FenleTra.DbLocal;
using FenleTra.Dependency;
using FenleTra.Models;
using FenleTra.Services;
using FenleTra.ViewModels.Base;
using FenleTra.Views.LayoutMaster;
using FenleTra.Views.Session;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace FenleTra.ViewModels.Session
{
    public class LoginPageViewModel : BindableBase
    {
        public LoginPageViewModel()
        {
            LoginCommand = new Command(LoginCommandExecuted);
            ForgotPasswordCommand = new Command(async () => await Application.Current.MainPage.Navigation.PushAsync(new RecuperaClavePage()));
            RegistrateCommand = new Command(RegistrateCommandExecuted);
        }

        string usuario;
        public string Usuario
        {
            get { return usuario; }
            set { SetProperty(ref usuario, value); }
        }

        string documento;
        public string Documento
        {
            get { return documento; }
            set { SetProperty(ref documento, value); }
        }

        string password;
        public string Password
        {
            get { return password; }
            set { SetProperty(ref password, value); }
        }

        bool isToggled;
        public bool IsToggled
        {
            get { return isToggled; }
            set { SetProperty(ref isToggled, value); }
        }

        bool isUsuario;
        public bool IsUsuario
        {
            get { return isUsuario; }
            set { SetProperty(ref isUsuario, value); }
        }

        bool isDocumento;
        public bool IsDocumento
        {
            get { return isDocumento; }
            set { SetProperty(ref isDocumento, value); }
        }

        bool isContrasena;
        public bool IsContrasena
        {
            get { return isContrasena; }
            set { SetProperty(ref isContrasena, value); }
        }

        public ICommand LoginCommand { get; set; }
        public ICommand ForgotPasswordCommand { get; set; }
        public ICommand RegistrateCommand { get; set; }

        /// <summary>
        /// Each empty field shows its message and nothing is sent. A member of one centre enters
        /// it; a member of several chooses the centre first.
        /// </summary>
        async void LoginCommandExecuted()
        {
            // All three flags are set before the check, so every empty field shows its message at
            // once, not just the first. A field of only spaces does not count as empty.
            IsUsuario = string.IsNullOrEmpty(Usuario);
            IsDocumento = string.IsNullOrEmpty(Documento);
            IsContrasena = string.IsNullOrEmpty(Password);
            if (IsUsuario || IsDocumento || IsContrasena)
                return;

            try
            {
                DependencyService.Get<IProgressDialog>().ProgressDialogShow();
                ServiceClient client = new ServiceClient();
                // Each value is percent-escaped, so characters such as & or + in a password cannot
                // split or change the query.
                var response = await client.GetListAllWithParam<LoginResponseModel>(Configuration.BaseUrl, "pnl/spapp/wslogin" + "?usuario=" + Uri.EscapeDataString(Usuario) + "&documento=" + Uri.EscapeDataString(Documento) + "&password=" + Uri.EscapeDataString(Password));
                // The dialog is hidden before the response is acted on, so it is gone before any
                // message or new page appears.
                DependencyService.Get<IProgressDialog>().ProgressDialogHide();
                // With status 200, more than one user sends the member to the choice page with the
                // document and the remember flag. Otherwise Usuarios[0] is taken; an empty or null
                // list throws there and ends in the catch below.
                if (response.StatusCode != 200)
                    App.MessageError(response.Mensaje);
                else if (response.Usuarios.Count > 1)
                    await Application.Current.MainPage.Navigation.PushAsync(new LoginSeleccion(Documento, IsToggled));
                else
                    Ingresar(response.Usuarios[0], IsToggled);
            }
            catch (Exception)
            {
                // This also runs when the error came after the dialog was already hidden, so the
                // dialog may be hidden a second time.
                DependencyService.Get<IProgressDialog>().ProgressDialogHide();
                App.MessageError("No se pudo conectar con el servicio");
            }
        }

        /// <summary>
        /// A new member chooses the centre and venue among all the service's venues, then scans
        /// the ID card.
        /// </summary>
        async void RegistrateCommandExecuted()
        {
            try
            {
                DependencyService.Get<IProgressDialog>().ProgressDialogShow();
                ServiceClient client = new ServiceClient();
                // There is no client parameter, so the sheet offers the venues of every centre the
                // service returns.
                var sedes = await client.GetListAllWithParam<List<SedeModel>>(Configuration.BaseUrl, "pnl/spapp/wssedes");
                DependencyService.Get<IProgressDialog>().ProgressDialogHide();
                // Each option reads as app name, hyphen, venue name, for example "Centro - Norte".
                // The options keep the order of sedes, so an option's index is its venue's index.
                var nombres = sedes.Select(s => s.NombreApp + " - " + s.Sede_nombre).ToList();
                var elegida = await Application.Current.MainPage.DisplayActionSheet("Elegí tu centro y sede", "Cancelar", null, nombres.ToArray());
                // A cancelled sheet returns a value not found in nombres, so IndexOf gives -1,
                // ElementAtOrDefault gives null and nothing opens. If two venues share a label,
                // the first one is taken.
                var sede = sedes.ElementAtOrDefault(nombres.IndexOf(elegida));
                if (sede != null)
                    await Application.Current.MainPage.Navigation.PushAsync(new RegistroDniPage(sede.Client, sede.NombreApp, sede.Sede, sede.Sede_nombre));
            }
            catch (Exception)
            {
                DependencyService.Get<IProgressDialog>().ProgressDialogHide();
                App.MessageError("No se pudo conectar con el servicio");
            }
        }

        /// <summary>Keeps the member signed in to that centre and opens the menu.</summary>
        public static void Ingresar(Usuario usuario, bool recuerdame)
        {
            // The flag is set on the user before saving, so the stored record keeps whether to
            // remember the session.
            usuario.Recuerdame = recuerdame;
            new DbContext().SaveUsuario(usuario);
            Preferences.Set("IdPacienteMaster", usuario.IdUser);
            // Replacing MainPage discards the whole login navigation stack, LoginSeleccion
            // included, so back cannot return to it.
            Application.Current.MainPage = new MasterPage();
        }
    }
}
