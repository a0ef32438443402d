using SQLite;
using Xamarin.Forms;

namespace FenleTra.Models
{
    /// <summary>The member as signed in to one centre; the service sends one per centre.</summary>
    public class Usuario
    {
        public string Client { get; set; }
        public int IdUser { get; set; }
        public string Documento { get; set; }
        public string NombreApp { get; set; }
        public string Logo { get; set; }
        public bool Recuerdame { get; set; }

        [Ignore]
        public ImageSource ImageConvert => Helpers.ImageConvert.ConvertToBase(Logo);

        [Ignore]
        public ImageSource ImageLogoConvert => Helpers.ImageConvert.ConvertToBase(Logo);
    }
}
