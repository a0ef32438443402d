namespace FenleTra.Models
{
    /// <summary>A booking's access permit: the text of its QR code and a message.</summary>
    public class PermisoModel
    {
        public string Permiso { get; set; }
        public string Mensaje { get; set; }
    }
}
