namespace FenleTra.Models
{
    /// <summary>A class on a date; Cupo and ListaEspera are the places left, as text.</summary>
    public class DetailTurnosModel
    {
        public string DescripcionConcepto { get; set; }
        public string Sala { get; set; }
        public string Inicio { get; set; }
        public string Informacion { get; set; }
        public string Cupo { get; set; }
        public string ListaEspera { get; set; }
    }
}
