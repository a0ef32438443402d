/*
 * Builds the member's digital card. The document number and logo come at once from the stored
 * member. The card colours and then the contract picture arrive from the service one after the
 * other, and bindings update as each arrives.
 */
using FenleTra.DbLocal;
using FenleTra.Helpers;
using FenleTra.Models;
using Xamarin.Forms;

namespace FenleTra.ViewModels.MasterPrincipal.MisBeneficios
{
    /// <summary>The member's digital card in the centre's colours.</summary>
    public class CredencialViewModel : MasterViewModel
    {
        public CredencialViewModel()
        {
            // Read synchronously from the local database; a missing member makes the next line
            // throw.
            var _user = new DbContext().GetUsuario();
            Dni = _user.Documento;
            Logo = _user.ImageLogoConvert;
            LoadCredencial();
        }

        /// <summary>
        /// Set once in the constructor and never changed, so they raise no change events.
        /// </summary>
        public string Dni { get; }
        public ImageSource Logo { get; }

        Color color;
        public Color Color
        {
            get { return color; }
            set { SetProperty(ref color, value); }
        }

        Color colorCarnet;
        public Color ColorCarnet
        {
            get { return colorCarnet; }
            set { SetProperty(ref colorCarnet, value); }
        }

        Color colorTexto;
        public Color ColorTexto
        {
            get { return colorTexto; }
            set { SetProperty(ref colorTexto, value); }
        }

        ImageSource imagen;
        public ImageSource Imagen
        {
            get { return imagen; }
            set { SetProperty(ref imagen, value); }
        }

        ContratoModel contratos;
        public ContratoModel Contratos
        {
            get { return contratos; }
            set { SetProperty(ref contratos, value); }
        }

        async void LoadCredencial()
        {
            var colores = await Consultar<CredencialModel>(u => "wscredencial?client=" + u.Client);
            // With no reply the three colours keep their default values.
            if (colores != null)
            {
                // Each colour is parsed from the hex text the service sends.
                Color = Color.FromHex(colores.Color);
                ColorCarnet = Color.FromHex(colores.ColorCarnet);
                ColorTexto = Color.FromHex(colores.ColorTexto);
            }
            // Requested only after the colours have arrived, so the two requests run in sequence.
            Contratos = await Consultar<ContratoModel>(u => "wscontrato_socio?client=" + u.Client + "&socio=" + u.IdUser);
            // A null contract or picture is handed to the converter as null.
            Imagen = ImageConvert.ConvertToBase(Contratos?.Imagen);
        }
    }
}
