namespace FenleTra.Models
{
    /// <summary>A live class of a venue on a date, with the URL of its channel.</summary>
    public class ReservaTurnosModel
    {
        public string Inicio { get; set; }
        public string DescripcionConcepto { get; set; }
        public string Sala { get; set; }
        public string Instructor { get; set; }
        public string Canal { get; set; }
    }
}
