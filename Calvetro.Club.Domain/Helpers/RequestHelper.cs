/*
 * Sends GET, JSON POST or multipart POST requests through one HttpClient with default headers,
 * returning the body as a string or a deserialized object and throwing when the status is not
 * successful.
 */
using Calvetro.Club.Domain.Enum;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;

namespace Calvetro.Club.Domain.Helpers;

public class RequestHelper
{
    public HttpClient _httpClient { get; set; }

    public RequestHelper(string header, string value)
    {
        _httpClient = new HttpClient();
        AddHeader(header, value);
    }

    //Referência de cabeçalhos http
    //https://developer.mozilla.org/pt-BR/docs/Web/HTTP/Headers
    public void AddHeader(string header, string value)
    {
        // Removing first replaces an existing value instead of adding a second value to the same
        // header.
        RemoveHeader(header);
        _httpClient.DefaultRequestHeaders.Add(header, value);
    }

    public void RemoveHeader(string header)
    {
        _httpClient.DefaultRequestHeaders.Remove(header);
    }

    public async Task<T?> Request<T>(eTipoRequest tipoRequest, string url, object? body = null, MultipartFormDataContent? formData = null)
    {
        HttpResponseMessage response;
        // Any tipoRequest other than Post and PostFormData is sent as GET, and body and formData
        // are then ignored.
        switch (tipoRequest)
        {
            case eTipoRequest.Post:
                response = await _httpClient.PostAsJsonAsync(url, body);
                break;
            case eTipoRequest.PostFormData:
                response = await _httpClient.PostAsync(url, formData);
                break;
            default:
                response = await _httpClient.GetAsync(url);
                break;
        }

        string content = await response.Content.ReadAsStringAsync();

        if (!response.IsSuccessStatusCode)
        {
            // The response body becomes the exception message, so a failed call surfaces the
            // server's text.
            throw new System.Exception(content);
        }

        // A string T gets the raw body; other types are parsed, so an empty body yields default.
        return typeof(T) == typeof(string) ? (T?)(object)content : JsonCalvetro.Deserialize<T>(content);
    }
}
