/*
 * Loads the signed-in member's profile and converts its picture for display.
 */
using FenleTra.Helpers;
using FenleTra.Models;
using Xamarin.Forms;

namespace FenleTra.ViewModels.MasterPrincipal.Perfil
{
    /// <summary>The signed-in member's profile in the chosen centre.</summary>
    public class PerfilViewModel : MasterViewModel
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
            // Bound as one object, so the page reads each field from Perfil.
            Perfil = await Consultar<PerfilModel>(u => "wsperfil?client=" + u.Client + "&socio=" + u.IdUser);
            // A null profile or picture is passed to the converter as null.
            Imagen = ImageConvert.ConvertToBase(Perfil?.Imagen);
        }
    }
}
