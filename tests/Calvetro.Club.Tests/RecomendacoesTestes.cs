/*
 * Renders the recommendations page and several standalone web components. The list test expects,
 * for each metric, its heading followed by its event and course, and it follows a watch button to
 * the event viewer. The component tests pass data straight in as parameters. They cover the course
 * card, a progress bar, the product table and its validator, a lifecycle demo page, and a
 * recommendation card.
 */
using Bunit;
using Calvetro.Club.Domain.DTO;
using Calvetro.Club.Domain.Enums;
using Calvetro.Club.Web.Classes;
using Calvetro.Club.Web.Components;
using Calvetro.Club.Web.Pages.Recomendacao;

namespace Calvetro.Club.Tests;

public class RecomendacoesTestes : TesteWeb
{
    [Fact]
    public void RecomendacoesMostramOAvisoECadaMetricaComSeusEventosECursos()
    {
        Entrar();
        var pagina = Render<Lista>();

        // The combined selector reads headings in document order. The expected list therefore
        // interleaves each metric heading with its event and then its course.
        pagina.WaitForAssertion(() => Assert.Equal(
            new[] { "Aumentar o seu tempo de ligação", "Ao vivo: Liderança de times de vendas", "Prospecção de A a Z",
                    "Aumentar as suas atividades", "Vídeo: Negociação consultiva", "Gestão de pipeline" },
            pagina.FindAll(".div-midia h6, .mdc-card h6").Select(t => t.TextContent.Trim())));
        Assert.Equal("Por que estou vendo isso?", pagina.Find(".titulo-aviso").TextContent);

        // The first watch button leads to the viewer for event 10.
        Tentar(() => pagina.Find(".button-assistir").Click());
        pagina.WaitForAssertion(() => Assert.EndsWith("/evento/exibicao/10", Endereco));
    }
}

public class ComponentesTestes : TesteWeb
{
    [Fact]
    public void CartaoDeCursoEProgressoMostramSeuConteudo()
    {
        var cartao = Render<CalvetroCard>(p => p.Add(x => x.curso, new CursoDTO { Nome = "Negociação", Descricao = "Em aulas curtas" }));
        Assert.Equal("Negociação", cartao.Find(".mat-headline6").TextContent);
        Assert.Contains("Em aulas curtas", cartao.Markup);

        // With no parameters, the progress fill style is "width: 80%;".
        Assert.Equal("width: 80%;", Render<CalvetroProgress>().Find(".mat-progress-bar-fill").GetAttribute("style"));
    }

    [Fact]
    public void TabelaListaOsProdutosEOValidadorApontaOsCamposErrados()
    {
        // Produto takes id, name, quantity, value and email by position.
        var tabela = Render<CalvetroTable>(p => p.Add(x => x.produtos, new List<Produto> { new(7, "Caneta", 3, 12.5, "a@b.com") }));
        Assert.Equal(new[] { "Id", "Produto", "Quantidade", "Valor" }, tabela.FindAll("th").Select(t => t.TextContent));
        // The value is formatted with the current culture's decimal mark, so the expectation is
        // built with the same format.
        Assert.Equal(new[] { "7", "Caneta", "3", string.Format("R${0:f2}", 12.5) }, tabela.FindAll("td").Select(t => t.TextContent));

        // A 21-character name, zero quantity and value, and an address without @ give four errors
        // in this order. A name of up to 20 characters passes.
        var erros = new ProdutoValidator().Validate(new Produto(1, new string('x', 21), 0, 0, "sem-arroba")).Errors.Select(e => e.ErrorMessage);
        Assert.Equal(new[] { "O nome do produto não pode ser maior que 20 caracteres", "Preencha o campo quantidade", "Preencha o campo valor", "Endereço de email inválido" }, erros);
        Assert.True(new ProdutoValidator().Validate(new Produto(1, "Caneta", 1, 2, "a@b.com")).IsValid);
    }

    [Fact]
    public void TesteListaOsPassosDoCicloDeVida()
    {
        var teste = Render<Teste>();
        // The async parameters step is waited for up to five seconds, while the earlier OnInit
        // step is checked directly.
        teste.WaitForAssertion(() => Assert.Contains("4 OnParametersSet Async Started", teste.Markup), TimeSpan.FromSeconds(5));
        Assert.Contains("Life cycle Methods ..", teste.Find("h1").TextContent);
        Assert.Contains(" 1 OnInit", teste.Markup);
    }

    [Fact]
    public void CartaoDeRecomendacaoMostraOTextoDaMetricaEAsMidias()
    {
        Entrar();
        // QuantidadeLigacao supplies the heading text. The video media renders as an iframe with
        // its embed address, and the live media renders as a card titled with the 'Ao vivo: '
        // prefix.
        var recomendacao = new RecomendacaoDTO(eSpotterMetrica.QuantidadeLigacao)
        {
            Midias = new[]
            {
                new MidiaDTO { Id = 101, Nome = "Perfil de cliente ideal", Tipo = eTipoRecurso.VIDEO, URL = "https://www.youtube.com/embed/a", CursoId = 1, PlaylistId = 11 },
                new MidiaDTO { Id = 3, Nome = "Liderança", Tipo = eTipoRecurso.ao_vivo, Data = DateTime.Now, Tags = new List<TagDTO>() }
            }
        };
        var cartao = Render<CalvetroCardRecomendacao>(p => p.Add(x => x.Recomendacao, recomendacao));

        Assert.Equal("Aumentar a sua quantidade de ligação", cartao.Find(".div-midia h6").TextContent);
        Assert.Equal("https://www.youtube.com/embed/a", cartao.Find("iframe").GetAttribute("src"));
        Assert.Equal("Ao vivo: Liderança", cartao.Find(".titulo").TextContent);
    }
}
