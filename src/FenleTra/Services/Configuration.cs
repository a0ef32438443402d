using System;

namespace FenleTra.Services
{
    public static class Configuration
    {
        /// <summary>
        /// Read on every access, so a change to the variable takes effect without restarting.
        /// </summary>
        public static string BaseUrl => Environment.GetEnvironmentVariable("FENLETRA_BASEURL") ?? "http://127.0.0.1:5080/";
    }
}
