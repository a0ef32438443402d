/*
 * Second registration step. Holds the venue chosen on the login page and, on Escanear, opens the
 * camera for a PDF417 code only. A code read is split at '@' and passed, with client and venue, to
 * the form page. A cancelled scan returns null and nothing happens, and Cancelar pops this page.
 */
using FenleTra.Views.Session;
using FenleTra.ViewModels.Base;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;
using ZXing;
using ZXing.Mobile;

namespace FenleTra.ViewModels.Session
{
    /// <summary>Registration, step 2: reads the PDF417 code of the member's ID card.</summary>
    public class RegistroDniPageViewModel : BindableBase
    {
        readonly string Cliente;
        readonly string NroSede;

        public RegistroDniPageViewModel(string cliente, string sede, string nroSede, string nombreSede)
        {
            Cliente = cliente;
            Sede = sede;
            NroSede = nroSede;
            NombreSede = nombreSede;
            EscanearCommand = new Command(EscanearCommandExecuted);
            CancelarCommand = new Command(async () => await Application.Current.MainPage.Navigation.PopAsync());
        }

        string sede;
        public string Sede
        {
            get { return sede; }
            set { SetProperty(ref sede, value); }
        }

        string nombreSede;
        public string NombreSede
        {
            get { return nombreSede; }
            set { SetProperty(ref nombreSede, value); }
        }

        public ICommand EscanearCommand { get; set; }
        public ICommand CancelarCommand { get; set; }

        /// <summary>The card's fields, split at '@', go to the next step; a cancelled scan stays here.</summary>
        async void EscanearCommandExecuted()
        {
            var scanner = new MobileBarcodeScanner();
            // Only PDF_417 is requested, so other barcode types are not read.
            var result = await scanner.Scan(new MobileBarcodeScanningOptions { PossibleFormats = new List<BarcodeFormat> { BarcodeFormat.PDF_417 } });
            if (result == null)
                return;
            // Split keeps empty fields. An older code starting with '@' therefore gives an empty
            // part 0 and the number in part 1, as the next step expects; for example "@A@B" gives
            // three parts. partes.Length then picks that step's layout.
            var partes = result.Text.Split('@');
            await Application.Current.MainPage.Navigation.PushAsync(new RegistroClientePage(Cliente, Sede, NroSede, partes, partes.Length));
        }
    }
}
