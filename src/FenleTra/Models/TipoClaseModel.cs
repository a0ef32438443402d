using Xamarin.Forms;

namespace FenleTra.Models
{
    /// <summary>A type of recorded class of the centre.</summary>
    public class TipoClaseModel
    {
        public string IdClase { get; set; }
        public string Clase { get; set; }
        public string Imagen { get; set; }
        public ImageSource ImageConvert => Helpers.ImageConvert.ConvertToBase(Imagen);
    }
}
