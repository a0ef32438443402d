using FenleTra.DbLocal;
using FenleTra.Dependency;
using FenleTra.Helpers;
using FenleTra.Models;
using FenleTra.Services;
using FenleTra.ViewModels.Base;
using System;
using Xamarin.Forms;

namespace FenleTra.ViewModels.MasterPrincipal.Perfil
{
    /// <summary>The signed-in member's profile in the chosen centre.</summary>
    public class PerfilViewModel : BindableBase
    {
        public PerfilViewModel()
        {
            LoadPerfil();
        }

        PerfilModel perfil;
        public PerfilModel Perfil
        {
            get { return perfil; }
            set { SetProperty(ref perfil, value); }
        }

        ImageSource imagen;
        public ImageSource Imagen
        {
            get { return imagen; }
            set { SetProperty(ref imagen, value); }
        }

        async void LoadPerfil()
        {
            try
            {
                DependencyService.Get<IProgressDialog>().ProgressDialogShow();
                var _user = new DbContext().GetUsuario();
                ServiceClient client = new ServiceClient();
                Perfil = await client.GetListAllWithParam<PerfilModel>(Configuration.BaseUrl, "pnl/spapp/wsperfil" + "?client=" + _user.Client + "&socio=" + _user.IdUser);
                Imagen = ImageConvert.ConvertToBase(Perfil?.Imagen);
            }
            catch (Exception)
            {
                App.MessageError("No se pudo conectar con el servicio");
            }
            DependencyService.Get<IProgressDialog>().ProgressDialogHide();
        }
    }
}
