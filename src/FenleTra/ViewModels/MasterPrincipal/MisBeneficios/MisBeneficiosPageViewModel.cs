/*
 * Lists the centre's benefit pictures. The refresh command reloads them, a tapped picture opens
 * its Link with the device, and another command opens the member's card page.
 */
using FenleTra.Models;
using FenleTra.Views.Principal.MisBeneficios;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;

namespace FenleTra.ViewModels.MasterPrincipal.MisBeneficios
{
    /// <summary>The centre's benefits as pictures; a tapped one opens its link.</summary>
    public class MisBeneficiosPageViewModel : MasterViewModel
    {
        public MisBeneficiosPageViewModel()
        {
            IsBusyCommand = new Command(LoadPublicidad);
            // A null Link makes new Uri throw ArgumentNullException, and text that is not a valid
            // absolute address makes it throw UriFormatException.
            SelectedItemPublicidad = new Command(item => Device.OpenUri(new Uri(((PublicidadModel)item).Link)));
            credencialCommand = new Command(async () => await Navigation.PushAsync(new CredencialPage()));
            LoadPublicidad();
        }

        List<PublicidadModel> listPublicidad;
        public List<PublicidadModel> ListPublicidad
        {
            get { return listPublicidad; }
            set { SetProperty(ref listPublicidad, value); }
        }

        public ICommand IsBusyCommand { get; set; }
        public ICommand SelectedItemPublicidad { get; set; }
        public ICommand credencialCommand { get; set; }

        async void LoadPublicidad()
        {
            // Replaces the whole list on every load or refresh.
            ListPublicidad = await Consultar<List<PublicidadModel>>(u => "wspublicidad?client=" + u.Client);
        }
    }
}
