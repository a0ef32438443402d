namespace FenleTra.Models
{
    /// <summary>A seat of a class's room: its sector, position, icon and whether it is taken (Estado "1").</summary>
    public class DetailTurnosSalasModel
    {
        public string Sector { get; set; }
        public string Posicion { get; set; }
        public string Estado { get; set; }
        public string Icono { get; set; }
    }
}
