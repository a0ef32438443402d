using FenleTra.DbLocal;
using FenleTra.Dependency;
using FenleTra.Models;
using FenleTra.Services;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;

namespace FenleTra.ViewModels.MasterPrincipal
{
    /// <summary>The venues of the member's centre; each page says what a tapped venue opens.</summary>
    public abstract class SedesViewModel : MasterViewModel
    {
        protected SedesViewModel()
        {
            IsBusyCommand = new Command(LoadSedes);
            ItemClickCommand = new Command(item => Abrir((SedeModel)item));
            LoadSedes();
        }

        List<SedeModel> listReservas;
        public List<SedeModel> ListReservas
        {
            get { return listReservas; }
            set { SetProperty(ref listReservas, value); }
        }

        public ICommand IsBusyCommand { get; set; }
        public ICommand ItemClickCommand { get; set; }

        protected abstract void Abrir(SedeModel sede);

        async void LoadSedes()
        {
            try
            {
                DependencyService.Get<IProgressDialog>().ProgressDialogShow();
                var _user = new DbContext().GetUsuario();
                ServiceClient client = new ServiceClient();
                ListReservas = await client.GetListAllWithParam<List<SedeModel>>(Configuration.BaseUrl, "pnl/spapp/wssedes" + "?client=" + _user.Client);
            }
            catch (Exception)
            {
                App.MessageError("No se pudo conectar con el servicio");
            }
            DependencyService.Get<IProgressDialog>().ProgressDialogHide();
            IsBusy = false;
        }
    }
}
