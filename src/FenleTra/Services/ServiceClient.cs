using Newtonsoft.Json;
using System.Net.Http;
using System.Threading.Tasks;

namespace FenleTra.Services
{
    public class ServiceClient
    {
        static readonly HttpClient Http = new HttpClient();

        /// <summary>
        /// GET of baseUrl + path; the JSON body is read into T. A failed status or an empty body
        /// gives default(T).
        /// </summary>
        public async Task<T> GetListAllWithParam<T>(string baseUrl, string path)
        {
            using (var response = await Http.GetAsync(baseUrl + path))
            {
                if (!response.IsSuccessStatusCode)
                    return default(T);
                var body = await response.Content.ReadAsStringAsync();
                return string.IsNullOrWhiteSpace(body) ? default(T) : JsonConvert.DeserializeObject<T>(body);
            }
        }
    }
}
