using Xamarin.Forms;

namespace FenleTra.Models
{
    /// <summary>A part of a plan, shown as its text or as its picture.</summary>
    public class SubPlanEntrenamiento
    {
        public string IdSubPlan { get; set; }
        public string Plan { get; set; }
        public string Imagen { get; set; }
        public bool IsVisibleImage => !string.IsNullOrEmpty(Imagen);
        public bool IsVisibleText => !IsVisibleImage;
        public ImageSource ImageConvert => Helpers.ImageConvert.ConvertToBase(Imagen);
    }
}
