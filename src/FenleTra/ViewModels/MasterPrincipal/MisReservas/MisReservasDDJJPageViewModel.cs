using FenleTra.DbLocal;
using FenleTra.Dependency;
using FenleTra.Models;
using FenleTra.Services;
using FenleTra.Views.Principal.MiExperiencia;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;

namespace FenleTra.ViewModels.MasterPrincipal.MisReservas
{
    /// <summary>The health declaration questions of a booking; answered ones are marked.</summary>
    public class MisReservasDDJJPageViewModel : MasterViewModel
    {
        readonly string IdReserva;

        public MisReservasDDJJPageViewModel(string IdReserva)
        {
            this.IdReserva = IdReserva;
            IsBusyCommand = new Command(LoadExperiencia);
            ItemClickCommand = new Command(async item => await Navigation.PushAsync(new MisReservasDDJJEncuestaPage(((EncuestaModel)item).IdEncuesta, this.IdReserva)));
        }

        List<EncuestaModel> listExperiencia;
        public List<EncuestaModel> ListExperiencia
        {
            get { return listExperiencia; }
            set { SetProperty(ref listExperiencia, value); }
        }

        EncuestaModel selectedItemExperiencia;
        public EncuestaModel SelectedItemExperiencia
        {
            get { return selectedItemExperiencia; }
            set { SetProperty(ref selectedItemExperiencia, value); }
        }

        bool isBussy;
        public bool IsBussy
        {
            get { return isBussy; }
            set { SetProperty(ref isBussy, value); }
        }

        public ICommand IsBusyCommand { get; set; }
        public ICommand ItemClickCommand { get; set; }

        /// <summary>Loads the questions; the page calls it each time it appears.</summary>
        public async void LoadExperiencia()
        {
            try
            {
                DependencyService.Get<IProgressDialog>().ProgressDialogShow();
                var _user = new DbContext().GetUsuario();
                ServiceClient client = new ServiceClient();
                ListExperiencia = await client.GetListAllWithParam<List<EncuestaModel>>(Configuration.BaseUrl, "pnl/spapp/wsddjj_preguntas" + "?client=" + _user.Client + "&socio=" + _user.IdUser + "&reserva=" + IdReserva);
            }
            catch (Exception)
            {
                App.MessageError("No se pudo conectar con el servicio");
            }
            DependencyService.Get<IProgressDialog>().ProgressDialogHide();
            IsBussy = false;
        }
    }
}
