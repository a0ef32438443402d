/*
 * Fetches every account registered under one document and lets the member pick the centre to
 * enter. A tap passes the chosen Usuario and the login page's remember flag to
 * LoginPageViewModel.Ingresar. The list loads on construction and again through IsBusyCommand.
 */
using FenleTra.Dependency;
using FenleTra.Models;
using FenleTra.Services;
using FenleTra.ViewModels.Base;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;

namespace FenleTra.ViewModels.Session
{
    /// <summary>Lists the centres of a member of several; the tapped one becomes the signed-in one.</summary>
    public class LoginSeleccionViewModel : BindableBase
    {
        readonly string Documento;
        readonly bool IsToggle;

        public LoginSeleccionViewModel(string documento, bool isToggle)
        {
            Documento = documento;
            IsToggle = isToggle;
            IsBusyCommand = new Command(LoadCentros);
            ItemClickCommand = new Command(item => LoginPageViewModel.Ingresar((Usuario)item, IsToggle));
            LoadCentros();
        }

        List<Usuario> listReservas;
        public List<Usuario> ListReservas
        {
            get { return listReservas; }
            set { SetProperty(ref listReservas, value); }
        }

        bool isBusy;
        public bool IsBusy
        {
            get { return isBusy; }
            set { SetProperty(ref isBusy, value); }
        }

        public ICommand IsBusyCommand { get; set; }
        public ICommand ItemClickCommand { get; set; }

        async void LoadCentros()
        {
            try
            {
                DependencyService.Get<IProgressDialog>().ProgressDialogShow();
                ServiceClient client = new ServiceClient();
                // The document is escaped. If the call throws, ListReservas keeps its previous
                // value, which is null on the first load.
                ListReservas = await client.GetListAllWithParam<List<Usuario>>(Configuration.BaseUrl, "pnl/spapp/wscentros_socio" + "?documento=" + Uri.EscapeDataString(Documento));
            }
            catch (Exception)
            {
                App.MessageError("No se pudo conectar con el servicio");
            }
            // This sits outside the try, so it runs after both success and failure. IsBusy is only
            // ever set false here.
            DependencyService.Get<IProgressDialog>().ProgressDialogHide();
            IsBusy = false;
        }
    }
}
