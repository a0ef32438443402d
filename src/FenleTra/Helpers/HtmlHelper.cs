namespace FenleTra.Helpers
{
    public static class HtmlHelper
    {
        /// <summary>The plainest page that shows the animated gif at that size.</summary>
        public static string getHtml(string gif, double ancho, double alto)
        {
            return "<html><body style=\"margin:0\"><img src=\"" + gif + "\" width=\"" + ancho + "\" height=\"" + alto + "\" /></body></html>";
        }
    }
}
