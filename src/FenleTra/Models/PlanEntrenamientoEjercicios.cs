/*
 * Carries one exercise of a routine. Every value, including series, repetitions, weight, time and
 * pause, stays text exactly as the service sends it.
 */
using Xamarin.Forms;

namespace FenleTra.Models
{
    /// <summary>An exercise of a routine; Video is the link of its video or animated gif.</summary>
    public class PlanEntrenamientoEjercicios
    {
        public string Ejercicio { get; set; }
        public string Etapa { get; set; }
        public string Series { get; set; }
        public string Repeticiones { get; set; }
        public string Peso { get; set; }
        public string Tiempo { get; set; }
        public string Pausa { get; set; }
        public string Color { get; set; }
        public string Comentario { get; set; }
        public string Video { get; set; }
        public string Imagen { get; set; }
        public double Alto { get; set; }
        public double Ancho { get; set; }
        /// <summary>
        /// Recomputed on every read from Imagen through the helper, so changing Imagen changes the
        /// picture bindings get on their next read.
        /// </summary>
        public ImageSource ImageConvert => Helpers.ImageConvert.ConvertToBase(Imagen);
    }
}
