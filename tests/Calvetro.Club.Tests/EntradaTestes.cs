/*
 * Covers sign-in through the master Index page, which receives the user id, company, email,
 * password, name and profile as parameters. A good sign-in stores a token signed with the club key
 * under tokenJWT, drives the recommendations tab through a mocked JS module, and replaces the
 * history entry with the future events list. A wrong password or an unknown profile makes the
 * render fail, stores no token and does not navigate. The last test calls the API directly with a
 * token signed by another key.
 */
using Bunit;
using Calvetro.Club.Domain.DTO;
using Calvetro.Club.Domain.Helpers;
using Index = Calvetro.Club.Web.Pages.Master.Index;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;

namespace Calvetro.Club.Tests;

public class EntradaTestes : TesteWeb
{
    /// <summary>
    /// Company 2 and the name containing an ampersand are fixed. The ampersand checks that the name
    /// reaches the token unchanged.
    /// </summary>
    private IRenderedComponent<Index> Abrir(int usuarioId, string senha, string perfil = "vendedor") =>
        Render<Index>(p => p.Add(x => x.usuarioId, usuarioId).Add(x => x.empresaClienteId, 2).Add(x => x.email, "ana@calvetro.club")
            .Add(x => x.senha, senha).Add(x => x.nome, "Ana Lima & Cia").Add(x => x.perfil, perfil));

    [Fact]
    public void EntraGuardaOTokenMostraRecomendacoesEVaiParaOsEventosFuturos()
    {
        var aba = JSInterop.SetupModule("./js/AbaRecomendacoesVisibilidade.js");
        var pagina = Abrir(1, Senha);

        pagina.WaitForAssertion(() => Assert.EndsWith("/evento/lista/futuros", Services.GetRequiredService<NavigationManager>().Uri));
        // There is exactly one navigation, and it replaces the current history entry instead of
        // adding one.
        Assert.True(Services.GetRequiredService<Bunit.TestDoubles.BunitNavigationManager>().History.Single().Options.ReplaceHistoryEntry);
        // The stored value is JSON text, so it is deserialized to a string before the token is
        // checked.
        var token = System.Text.Json.JsonSerializer.Deserialize<string>(Lido("tokenJWT"));
        Assert.True(JWT.ValidateTokenWithCalvetroKey(token));
        Assert.Equal("Ana Lima & Cia", JWT.Decode<TokenDTO>(token).Nome);
        aba.VerifyInvoke("exibeAbaRecomendacoes");
    }

    [Fact]
    public void MembroSemRecomendacoesTemAAbaEscondida()
    {
        var aba = JSInterop.SetupModule("./js/AbaRecomendacoesVisibilidade.js");
        // User 2 has no recommendations, so the hide function is invoked and
        // AbaRecomendacoesInvisible is stored as "true".
        var pagina = Abrir(2, Senha);

        pagina.WaitForAssertion(() => aba.VerifyInvoke("ocultaAbaRecomendacoes"));
        Assert.Equal("true", Lido("AbaRecomendacoesInvisible"));
    }

    [Theory]
    [InlineData("errada", "vendedor")]
    [InlineData(Senha, "visitante")]
    public async Task SenhaErradaOuPerfilDesconhecidoSaoRecusados(string senha, string perfil)
    {
        Abrir(1, senha, perfil);

        // The refusal surfaces as an unhandled render exception. The test waits up to ten seconds
        // for it before checking that nothing was stored.
        await Renderer.UnhandledException.WaitAsync(TimeSpan.FromSeconds(10));
        Assert.Null(Lido("tokenJWT"));
        Assert.DoesNotContain("/evento/lista/futuros", Services.GetRequiredService<NavigationManager>().Uri);
    }

    [Fact]
    public async Task OStandInRecusaUmTokenQueAChaveNaoAssina()
    {
        var cliente = Api.CreateClient();
        // The Authorization header carries the bare token with no scheme prefix. A token signed
        // with any other key gets 401.
        cliente.DefaultRequestHeaders.Add("Authorization", JWT.Create(new { Id = 1 }, "outra-chave"));
        Assert.Equal(401, (int)(await cliente.GetAsync("Midia/BuscarAoVivo")).StatusCode);
    }
}
