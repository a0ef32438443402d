using Xamarin.Forms;

namespace FenleTra.Models
{
    /// <summary>A training plan of the member; Tipo "WOD" is the workout of the day.</summary>
    public class PlanEntrenamiento
    {
        public string IdPlan { get; set; }
        public string Tipo { get; set; }
        public string Plan { get; set; }
        public string Objetivo { get; set; }
        public string Observaciones { get; set; }
        public string Imagen { get; set; }
        public ImageSource ImageBase => Helpers.ImageConvert.ConvertToBase(Imagen);
    }
}
