/*
 * Describes a venue. SedesIndicadoresPageViewModel sends Sede in its query and uses Sede_nombre as
 * the message title.
 */
namespace FenleTra.Models
{
    /// <summary>A venue of a centre.</summary>
    public class SedeModel
    {
        public string Client { get; set; }
        public string NombreApp { get; set; }
        public string Sede { get; set; }
        public string Sede_nombre { get; set; }
        public string Sede_domicilio { get; set; }
    }
}
