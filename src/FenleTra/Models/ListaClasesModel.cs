/*
 * Carries one recorded class as the service sends it. ListaClasesPageViewModel reads Link to
 * choose between the gif page and the video page.
 */
using Xamarin.Forms;

namespace FenleTra.Models
{
    /// <summary>A recorded class; Link is its video or animated gif.</summary>
    public class ListaClasesModel
    {
        public string IdClase { get; set; }
        public string Clase { get; set; }
        public string Fecha { get; set; }
        public string Hora { get; set; }
        public string Instructor { get; set; }
        public string Color { get; set; }
        public string Link { get; set; }
        public string Imagen { get; set; }
        public double Alto { get; set; }
        public double Ancho { get; set; }
        /// <summary>
        /// Recomputed on every read by converting the Imagen text through the helper, so no image
        /// is stored on the model.
        /// </summary>
        public ImageSource ImageConvert => Helpers.ImageConvert.ConvertToBase(Imagen);
    }
}
