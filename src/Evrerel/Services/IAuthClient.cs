/*
 * Contract for posting an object as JSON and receiving the response body as a string.
 */
using System.Threading.Tasks;

namespace Evrerel.Services
{
    public interface IAuthClient
    {
        Task<string> HttpPostAsync(string url, object data);
    }
}
