using System.Collections.Generic;

namespace FenleTra.Models
{
    /// <summary>The answer to a sign-in: the member's record in each centre that it belongs to.</summary>
    public class LoginResponseModel : ResponseMessage
    {
        public List<Usuario> Usuarios { get; set; }
    }
}
