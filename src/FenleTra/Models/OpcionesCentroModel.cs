namespace FenleTra.Models
{
    /// <summary>What the member's centre offers on bookings and notifications.</summary>
    public class OpcionesCentroModel
    {
        public bool Encuesta { get; set; }
        public bool Permiso { get; set; }
        public bool DDJJ { get; set; }
        public bool Cancelar { get; set; }
    }
}
