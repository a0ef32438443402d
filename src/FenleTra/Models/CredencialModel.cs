namespace FenleTra.Models
{
    /// <summary>The colours of the centre's digital card.</summary>
    public class CredencialModel
    {
        public string Color { get; set; }
        public string ColorCarnet { get; set; }
        public string ColorTexto { get; set; }
    }
}
