/*
 * Builds the registration form from the ID card's fields and submits it. The constructor picks
 * name, document number, birth date and sex out of the split card text by position, with the
 * layout chosen by the field count. The member adds an email (Usuario) and a phone, and both are
 * required. Confirming sends everything to wsregistro_socio, escaped except client and venue
 * number. Success shows the service's message and returns to the first page; failure shows the
 * message and stays. Cancelling also returns to the first page.
 */
using FenleTra.Dependency;
using FenleTra.Models;
using FenleTra.Services;
using FenleTra.ViewModels.Base;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace FenleTra.ViewModels.Session
{
    /// <summary>Registration, step 3: the card's data, the member's email and phone, and the request.</summary>
    public class RegistroClientePageViewModel : BindableBase
    {
        readonly string Cliente;
        readonly string NroSede;

        public RegistroClientePageViewModel(string cliente, string sede, string nroSede, string[] dniPartes, int dniPartesCount)
        {
            Cliente = cliente;
            NroSede = nroSede;
            // The newer DNI code has nine fields or fewer (number in the fifth); the older one
            // starts with '@' and has the number in the second.
            if (dniPartesCount < 10)
            {
                // Newer layout, for example nine parts: parts 1 and 2 make the name, 3 is the sex,
                // 4 the number and 6 the birth date; parts 0 and 5 go unused. Fewer than seven
                // parts makes dniPartes[6] throw out of the constructor.
                ApeNom = dniPartes[1] + " " + dniPartes[2];
                Sexo = dniPartes[3];
                Dni = dniPartes[4];
                Nacimiento = dniPartes[6];
            }
            else
            {
                // Older layout, ten or more parts: only the number in part 1 is trimmed. The name
                // comes from parts 4 and 5, the birth date from 7 and the sex from 8. The branch
                // depends on dniPartesCount, not dniPartes.Length; RegistroDniPageViewModel passes
                // the array's length.
                Dni = dniPartes[1].Trim();
                ApeNom = dniPartes[4] + " " + dniPartes[5];
                Nacimiento = dniPartes[7];
                Sexo = dniPartes[8];
            }
            ConfirmarCommand = new Command(ConfirmarCommandExecuted);
            // PopToRootAsync leaves the whole registration, card scan and this form included, and
            // returns to the stack's root page.
            CancelarCommand = new Command(async () => await Application.Current.MainPage.Navigation.PopToRootAsync());
        }

        string apeNom;
        public string ApeNom
        {
            get { return apeNom; }
            set { SetProperty(ref apeNom, value); }
        }

        string dni;
        public string Dni
        {
            get { return dni; }
            set { SetProperty(ref dni, value); }
        }

        string nacimiento;
        public string Nacimiento
        {
            get { return nacimiento; }
            set { SetProperty(ref nacimiento, value); }
        }

        string sexo;
        public string Sexo
        {
            get { return sexo; }
            set { SetProperty(ref sexo, value); }
        }

        string usuario;
        public string Usuario
        {
            get { return usuario; }
            set { SetProperty(ref usuario, value); }
        }

        string telefono;
        public string Telefono
        {
            get { return telefono; }
            set { SetProperty(ref telefono, value); }
        }

        bool isUsuario;
        public bool IsUsuario
        {
            get { return isUsuario; }
            set { SetProperty(ref isUsuario, value); }
        }

        bool isTelefono;
        public bool IsTelefono
        {
            get { return isTelefono; }
            set { SetProperty(ref isTelefono, value); }
        }

        public ICommand ConfirmarCommand { get; set; }
        public ICommand CancelarCommand { get; set; }

        async void ConfirmarCommandExecuted()
        {
            // Only email and phone are checked here; the card fields are taken as the constructor
            // set them.
            IsUsuario = string.IsNullOrEmpty(Usuario);
            IsTelefono = string.IsNullOrEmpty(Telefono);
            if (IsUsuario || IsTelefono)
                return;

            try
            {
                DependencyService.Get<IProgressDialog>().ProgressDialogShow();
                ServiceClient client = new ServiceClient();
                // Cliente and NroSede go in unescaped, exactly as the venue list gave them. Every
                // scanned or typed value is percent-escaped, so a name with spaces or an & stays a
                // single parameter.
                var response = await client.GetListAllWithParam<ResponseMessage>(Configuration.BaseUrl, "pnl/spapp/wsregistro_socio" + "?client=" + Cliente + "&sede=" + NroSede + "&documento=" + Uri.EscapeDataString(Dni) + "&apenom=" + Uri.EscapeDataString(ApeNom) + "&nacimiento=" + Uri.EscapeDataString(Nacimiento) + "&sexo=" + Uri.EscapeDataString(Sexo) + "&email=" + Uri.EscapeDataString(Usuario) + "&telefono=" + Uri.EscapeDataString(Telefono));
                DependencyService.Get<IProgressDialog>().ProgressDialogHide();
                if (response.StatusCode == 200)
                {
                    App.MessageSuccess(response.Mensaje);
                    // This runs only on success. On failure the form keeps what was typed so it
                    // can be sent again.
                    await Application.Current.MainPage.Navigation.PopToRootAsync();
                }
                else
                    App.MessageError(response.Mensaje);
            }
            catch (Exception)
            {
                DependencyService.Get<IProgressDialog>().ProgressDialogHide();
                App.MessageError("No se pudo conectar con el servicio");
            }
        }
    }
}
