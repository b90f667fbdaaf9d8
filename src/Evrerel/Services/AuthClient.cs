/*
 * Posts any object as JSON through the injected HttpClient and hands back the raw response body as
 * text.
 */
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;

namespace Evrerel.Services
{
    public class AuthClient : IAuthClient
    {
        private readonly HttpClient _httpClient;

        public AuthClient(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public async Task<string> HttpPostAsync(string url, object data)
        {
            // JsonSerializerOptions.Default keeps property names as declared, with no
            // camel-casing.
            var response = await _httpClient.PostAsJsonAsync(url, data, JsonSerializerOptions.Default);
            // The body is read as text whatever the status code.
            return await response.Content.ReadAsStringAsync();
        }
    }
}
