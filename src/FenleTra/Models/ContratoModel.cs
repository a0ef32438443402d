namespace FenleTra.Models
{
    /// <summary>The member's current contract in the centre; Contrato (its QR text) is empty when there is none.</summary>
    public class ContratoModel
    {
        public string Nombre { get; set; }
        public string Nrosocio { get; set; }
        public string Categoria { get; set; }
        public string Imagen { get; set; }
        public string Contrato { get; set; }
        public string Actividad { get; set; }
        public string Vigenciad { get; set; }
        public string Vigenciah { get; set; }
        public string TotalClases { get; set; }
        public string Asistencias { get; set; }
        public string UltimaClase { get; set; }
        public string DDJJ { get; set; }
        public string DDJJLabel { get; set; }
    }
}
