using System.Collections.Generic;

namespace FenleTra.Models
{
    /// <summary>A survey or question: its title and the options to answer it.</summary>
    public class EncuestaModel
    {
        public string IdEncuesta { get; set; }
        public string Titulo { get; set; }
        public List<OpcionModel> Opciones { get; set; }
        /// <summary>True once the member has answered it.</summary>
        public bool IsVisible { get; set; }
    }

    public class OpcionModel
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
