/*
 * Holds the profile that PerfilViewModel loads from wsperfil, every field kept as text. Its Imagen
 * is converted there into an ImageSource for display.
 */
namespace FenleTra.Models
{
    public class PerfilModel
    {
        public string Nombre { get; set; }
        public string Nrosocio { get; set; }
        public string Categoria { get; set; }
        public string Sistema_puntos_categoria { get; set; }
        public string Sistema_puntos_vigencia { get; set; }
        public string Sistema_puntos_puntos { get; set; }
        public string Domicilio { get; set; }
        public string Telefono { get; set; }
        public string Celular { get; set; }
        public string Fechanacimiento { get; set; }
        public string Email { get; set; }
        public string Imagen { get; set; }
    }
}
