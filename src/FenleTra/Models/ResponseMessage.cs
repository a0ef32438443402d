namespace FenleTra.Models
{
    /// <summary>The service's answer to an action: 200 and a message, or a refusal and its message.</summary>
    public class ResponseMessage
    {
        public int StatusCode { get; set; }
        public string Mensaje { get; set; }
    }
}
