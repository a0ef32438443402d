namespace FenleTra.Models
{
    /// <summary>The answer to joining a waiting list.</summary>
    public class ResponseModel : ResponseMessage
    {
    }
}
