using System.Text.Json;
using Blazored.LocalStorage;
using Bunit;
using System.Net.Http.Json;
using Calvetro.Club.Domain.Helpers;
using Calvetro.Club.Service.Services;
using Calvetro.Club.Web.Components;
using Microsoft.AspNetCore.Components;
using CalvetroApi;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Calvetro.Club.Tests;

/// <summary>
/// Renders the app's pages and components as the app joins them, against the back-end stand-in
/// hosted in-process (with its shipped data), the browser's local storage kept in a dictionary.
/// </summary>
public abstract class TesteWeb : BunitContext
{
    protected const string Senha = "calvetro-senha";
    protected readonly WebApplicationFactory<Dados> Api = new();
    private readonly Dictionary<string, JSRuntimeInvocationHandler<string>> leituras = new();

    protected TesteWeb()
    {
        // The first calls to the stand-in start it up, which on a busy machine outlasts bUnit's one second.
        DefaultWaitTimeout = TimeSpan.FromSeconds(10);
        Services.AddSingleton<IConfiguration>(new ConfigurationBuilder()
            .AddInMemoryCollection(new Dictionary<string, string> { ["Url_Api"] = "http://localhost/" }).Build());
        Services.AddScoped(_ => Api.CreateClient());
        Services.AddBlazoredLocalStorage();
        Services.AddScoped<TituloService>();
        JSInterop.Mode = JSRuntimeMode.Loose;
        foreach (var chave in new[] { "tokenJWT", "AbaRecomendacoesInvisible" })
        {
            leituras[chave] = JSInterop.Setup<string>("localStorage.getItem", i => (string)i.Arguments[0] == chave);
            leituras[chave].SetResult(null);
        }
        JSInterop.SetupVoid("localStorage.setItem", i => Guardar((string)i.Arguments[0], (string)i.Arguments[1])).SetVoidResult();
        JSInterop.SetupVoid("localStorage.removeItem", i => Guardar((string)i.Arguments[0], null)).SetVoidResult();
    }

    private readonly Dictionary<string, string> ultimo = new();

    /// <summary>What the app last stored under the key.</summary>
    protected string Lido(string chave) => ultimo.GetValueOrDefault(chave);

    private bool Guardar(string chave, string valor)
    {
        ultimo[chave] = valor;
        leituras[chave].SetResult(valor);
        return true;
    }

    /// <summary>Signs in through the stand-in, as Master/Index does, and stores the token.</summary>
    protected string Entrar(int usuarioId = 1, string perfil = "Vendedor")
    {
        var cliente = Api.CreateClient();
        cliente.DefaultRequestHeaders.Add("Authorization", Senha);
        var token = cliente.GetStringAsync($"Usuario/Login?usuarioId={usuarioId}&empresaClienteId=2&nome=Ana&email=ana@calvetro.club&perfil={perfil}").Result;
        Guardar("tokenJWT", JsonSerializer.Serialize(token));
        return token;
    }

    /// <summary>The address the app last navigated to.</summary>
    protected string Endereco => Services.GetRequiredService<NavigationManager>().Uri;

    /// <summary>What the browser's observer reports when the end of a list comes into view.</summary>
    protected static void Rolar(IRenderedComponent<IComponent> pagina, int vez = 0)
    {
        var rolagem = pagina.FindComponents<InfiniteScroll>()[vez];
        rolagem.InvokeAsync(rolagem.Instance.OnIntersection).Wait();
    }

    /// <summary>
    /// Runs a click or a change once the element's handler is current: a component that renders
    /// again after its own handler finished hands out new handler ids.
    /// </summary>
    protected static void Tentar(Action acao)
    {
        for (var vez = 0; ; vez++)
        {
            try { acao(); return; }
            catch (Bunit.Rendering.UnknownEventHandlerIdException) when (vez < 50) { Thread.Sleep(100); }
        }
    }

    /// <summary>A call to the stand-in as the member signed in with the token.</summary>
    protected T Chamar<T>(string token, string caminho, object corpo = null)
    {
        var cliente = Api.CreateClient();
        cliente.DefaultRequestHeaders.Add("Authorization", token);
        var resposta = corpo == null ? cliente.GetAsync(caminho).Result : cliente.PostAsJsonAsync(caminho, corpo).Result;
        return JsonCalvetro.Deserialize<T>(resposta.EnsureSuccessStatusCode().Content.ReadAsStringAsync().Result);
    }

    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
        Api.Dispose();
    }
}
