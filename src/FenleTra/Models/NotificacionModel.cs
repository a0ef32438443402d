namespace FenleTra.Models
{
    /// <summary>A notification to the member; some carry a survey.</summary>
    public class NotificacionModel
    {
        public string Titulo { get; set; }
        public string Fecha { get; set; }
        public string Texto { get; set; }
        public string IdEncuesta { get; set; }
    }
}
