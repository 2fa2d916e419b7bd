/*
 * Sends requests to the backend API and converts the replies. A caller passes a verb, controller,
 * method and key/value parameters; MontarUrl joins them onto the configured "Url_Api" base, and
 * Request sends the call through the injected HttpClient with the Authorization header set in the
 * constructor. The reply body is always read as text: a non-success status throws it as the
 * exception message, and otherwise it is returned as is for string or deserialized for any other
 * type.
 */
using Calvetro.Club.Domain.Enum;
using Calvetro.Club.Domain.Helpers;
using Calvetro.Club.Web.Classes;
using Microsoft.Extensions.Configuration;
using System.Net.Http.Json;

namespace Calvetro.Club.Web.Services
{
    public class CalvetroService
    {
        private HttpClient _httpClient;
        private readonly IConfiguration _configuration;

        public CalvetroService(HttpClient httpClient, IConfiguration configuration, String token)
        {
            _httpClient = httpClient;
            // Removing before adding keeps exactly one Authorization header when several services
            // are built over the same HttpClient; the token is sent exactly as given, with no
            // scheme prefix added.
            _httpClient.DefaultRequestHeaders.Remove("Authorization");
            _httpClient.DefaultRequestHeaders.Add("Authorization", token);
            _configuration = configuration;
        }

        public async Task<T> Request<T>(eTipoRequest tipoRequest, String controller, String metodo, ChaveValorDTO[] parametros, object body = null, MultipartFormDataContent formData = null)
        {
            // Montar Url
            var urlCompleta = MontarUrl(controller, metodo, parametros);

            // Realizar requisição
            HttpResponseMessage response;
            // Any value not listed, including Get, falls through to a plain GET request.
            switch (tipoRequest)
            {
                case eTipoRequest.Delete:
                    response = await _httpClient.DeleteAsync(urlCompleta);
                    break;
                case eTipoRequest.Post:
                    response = await _httpClient.PostAsJsonAsync(urlCompleta, body);
                    break;
                case eTipoRequest.PostFormData:
                    // Only PostFormData uses formData; the other verbs ignore it, and Delete and
                    // Get ignore body as well.
                    response = await _httpClient.PostAsync(urlCompleta, formData);
                    break;
                case eTipoRequest.Patch:
                    response = await _httpClient.PatchAsJsonAsync(urlCompleta, body);
                    break;
                case eTipoRequest.Get:
                default:
                    response = await _httpClient.GetAsync(urlCompleta);
                    break;
            }
            
            var result = await response.Content.ReadAsStringAsync();

            if (!response.IsSuccessStatusCode) throw new Exception(result);

            // For string the raw body is returned without JSON parsing; the object cast is needed
            // to convert it to T.
            return typeof(T) == typeof(string) ? (T)(Object)result : JsonCalvetro.Deserialize<T>(result);
        }

        private string MontarUrl(string controller, string metodo, params ChaveValorDTO[] parametros)
        {
            // The base URL is prepended with no separator, so "Url_Api" must end with a slash;
            // "midia", "listar" and ("id", 3) give base + "midia/listar?id=3".
            var urlCompleta = controller + "/" + metodo;

            if (ArrayHelper.PossuiConteudo(parametros))
            {
                // Only values are escaped and keys are inserted as is; a null Valor becomes an
                // empty value, as in "id=".
                urlCompleta += "?" + string.Join("&", parametros.Select(x => x.Chave + "=" + Uri.EscapeDataString(x.Valor ?? "")).ToArray());
            }

            return _configuration.GetValue<String>("Url_Api") + urlCompleta;
        }
    }
}
