namespace FenleTra.Models
{
    /// <summary>A figure of a venue.</summary>
    public class IndicadorModel
    {
        public string Nombre { get; set; }
        public string Valor { get; set; }
    }
}
