using Xamarin.Forms;

namespace FenleTra.Models
{
    /// <summary>A benefit of the centre: its picture and the link it opens.</summary>
    public class PublicidadModel
    {
        public string Imagen { get; set; }
        public string Link { get; set; }
        public ImageSource ImagenConvert => Helpers.ImageConvert.ConvertToBase(Imagen);
    }
}
