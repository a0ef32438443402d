namespace FenleTra.Models
{
    /// <summary>A booking of the member, with the survey that rates its class.</summary>
    public class ReservaModel
    {
        public string IdReserva { get; set; }
        public string IdEncuesta { get; set; }
        public string DescripcionConcepto { get; set; }
        public string Fecha { get; set; }
        public bool IsVisibleText => !string.IsNullOrEmpty(Fecha);
    }
}
