using Calvetro.Club.Domain.Enum;
using Calvetro.Club.Web.Classes;
using Calvetro.Club.Web.Services;
using Microsoft.AspNetCore.Components;

namespace Calvetro.Club.Web.Pages.Master
{
    /// <summary>
    /// Base of the pages and components that call the API: each one sets Token and service, then
    /// calls through these helpers.
    /// </summary>
    public class CalvetroPage : ComponentBase
    {
        public string Token { get; set; }
        public CalvetroService service { get; set; }

        public Task<T> Get<T>(string controller, string metodo, params ChaveValorDTO[] parametros) =>
            service.Request<T>(eTipoRequest.Get, controller, metodo, parametros);

        public Task<T> Post<T>(string controller, string metodo, object body, params ChaveValorDTO[] parametros) =>
            service.Request<T>(eTipoRequest.Post, controller, metodo, parametros, body);

        public Task<T> PostFormData<T>(string controller, string metodo, MultipartFormDataContent formData, params ChaveValorDTO[] parametros) =>
            service.Request<T>(eTipoRequest.PostFormData, controller, metodo, parametros, formData: formData);
    }
}
