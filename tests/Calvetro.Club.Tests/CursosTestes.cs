/*
 * Drives the course pages through bUnit after signing in. The course list and the library grow by
 * pages as Rolar is called. Tag chips and the search box filter the list. The course detail lists
 * playlists and lessons in their chained order. A lesson page marks completion, links to the next
 * lesson, shows attachments and opens its question wall. Every test calls Entrar before rendering,
 * interacts through Tentar, and waits with WaitForAssertion because the pages load data
 * asynchronously; the upload test keeps Entrar's token so Chamar can read back what the page
 * saved.
 */
using Bunit;
using Calvetro.Club.Domain.DTO;
using Calvetro.Club.Domain.Enums;
using Calvetro.Club.Service.Services;
using Calvetro.Club.Web.Components;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.Extensions.DependencyInjection;

namespace Calvetro.Club.Tests;

public class CursosTestes : TesteWeb
{
    /// <summary>
    /// Titles come from the h6 in each .mdc-card, in render order, so the same helper counts items
    /// on both the course list and the library page.
    /// </summary>
    private static string[] Nomes(IRenderedComponent<IComponent> pagina) => pagina.FindAll(".mdc-card h6").Select(t => t.TextContent).ToArray();

    [Fact]
    public void CursosPaginamPesquisamEFiltramPelaTagClicada()
    {
        Entrar();
        var pagina = Render<Web.Pages.Curso.Lista>();
        // The first Rolar yields five cards and the second seven, so the first page holds five and
        // the second page the remaining two.
        Rolar(pagina);
        pagina.WaitForAssertion(() => Assert.Equal(5, Nomes(pagina).Length));
        Rolar(pagina);
        pagina.WaitForAssertion(() => Assert.Equal(7, Nomes(pagina).Length));
        Assert.Equal("Cursos", Services.GetRequiredService<TituloService>().Titulo);

        // Clicking a tag on a card narrows the list to the courses with that tag and shows the tag
        // as a chip under .mt-1. Removing the chip through its trailing icon brings back the
        // unfiltered first page of five, and the .mt-1 area goes away.
        Tentar(() => pagina.FindAll(".div-tag").First(t => t.TextContent.Contains("Ferramentas")).Click());
        pagina.WaitForAssertion(() => Assert.Equal(new[] { "Gestão de pipeline", "Ferramentas de vendas", "Comunicação por e-mail" }, Nomes(pagina)));
        Assert.Equal("Ferramentas", pagina.Find(".mt-1 .mdc-chip__text").TextContent);
        Tentar(() => pagina.Find(".mdc-chip__icon--trailing").Click());
        pagina.WaitForAssertion(() => Assert.Equal(5, Nomes(pagina).Length));
        Assert.Empty(pagina.FindAll(".mt-1"));

        // Change only sets the box; the filter runs when #btn is clicked. The lowercase
        // 'negociação' finds the course whose title starts with a capital N, so the match here
        // does not depend on case.
        Tentar(() => pagina.Find("input.form-control").Change("negociação"));
        Tentar(() => pagina.Find("#btn").Click());
        pagina.WaitForAssertion(() => Assert.Equal(new[] { "Negociação" }, Nomes(pagina)));
    }

    [Fact]
    public void BibliotecaParaDePedirQuandoUmaPaginaVemCurta()
    {
        Entrar();
        var pagina = Render<Web.Pages.Aula.Lista>();
        Rolar(pagina);
        pagina.WaitForAssertion(() => Assert.Equal(5, Nomes(pagina).Length));
        Rolar(pagina);
        pagina.WaitForAssertion(() => Assert.Equal(7, Nomes(pagina).Length));
        // This count is asserted at once, without WaitForAssertion. After a second page that came
        // back with two items instead of five, a further Rolar must not load anything, so the
        // count stays at seven.
        Rolar(pagina);
        Assert.Equal(7, Nomes(pagina).Length);
        Assert.Equal("Biblioteca de Cursos", pagina.Find(".titulo-pagina").TextContent);
    }

    [Fact]
    public void DetalheDoCursoMostraAsPlaylistsEAsAulasNaOrdemEncadeada()
    {
        Entrar();
        var pagina = Render<Web.Pages.Curso.Detalhe>(p => p.Add(x => x.Id, 1));

        // Course 1 has two playlists. Their titles, and the five lessons listed under them, come
        // in the chained order, with the lessons running on from the first playlist into the
        // second.
        pagina.WaitForAssertion(() => Assert.Equal(new[] { "Fundamentos: O básico da prospecção", "Avançado: Cadências e objeções" },
            pagina.FindAll(".titulo-playlist").Select(t => t.TextContent)));
        Assert.Equal("Prospecção de A a Z", pagina.Find(".mat-headline6").TextContent);
        Assert.Equal(new[] { "Perfil de cliente ideal", "Pesquisa de contas", "Primeira ligação", "Montando cadências", "Objeções frequentes" },
            pagina.FindAll(".div-playlist h6").Select(t => t.TextContent));

        // Index 2 is the third lesson, 'Primeira ligação'. It navigates to
        // /midia/detalhe/{lesson}/{playlist}/{course}, here lesson 103 of playlist 11 in course 1.
        Tentar(() => pagina.FindAll(".div-playlist .mdc-card")[2].Click());
        pagina.WaitForAssertion(() => Assert.EndsWith("/midia/detalhe/103/11/1", Endereco));
    }

    [Fact]
    public void AulaMarcadaComoConcluidaContinuaConcluidaEAProximaPassaParaAOutraPlaylist()
    {
        Entrar();
        var aula = Render<Web.Pages.Aula.Detalhe>(p => p.Add(x => x.Id, 103).Add(x => x.playlistId, 11).Add(x => x.cursoId, 1));
        // The .mdc-card on a lesson page is the next-lesson card. Lesson 103 is the last lesson of
        // playlist 11, so its card shows 'Montando cadências', the first lesson of the next
        // playlist, and clicking it later leads to 104/12/1.
        aula.WaitForAssertion(() => Assert.Equal("Montando cadências", aula.Find(".mdc-card .mat-caption").TextContent));
        aula.WaitForAssertion(() => aula.Find("button.botao-concluido"));

        // After the click the button reads 'Concluído'. A fresh render of the same lesson shows
        // the state as a p.botao-concluido rather than a button, so the completion was stored and
        // not only held by the first component.
        Tentar(() => aula.Find("button.botao-concluido").Click());
        aula.WaitForAssertion(() => Assert.Contains("Concluído", aula.Find(".botao-concluido").TextContent));
        var denovo = Render<Web.Pages.Aula.Detalhe>(p => p.Add(x => x.Id, 103).Add(x => x.playlistId, 11).Add(x => x.cursoId, 1));
        denovo.WaitForAssertion(() => Assert.Contains("Concluído", denovo.Find("p.botao-concluido").TextContent));

        Tentar(() => aula.Find(".mdc-card").Click());
        aula.WaitForAssertion(() => Assert.EndsWith("/midia/detalhe/104/12/1", Endereco));

        // Lesson 105 ends the chain, so it shows no 'Próxima aula'. It was never marked, so it
        // still offers 'Marcar como concluída'.
        var ultima = Render<Web.Pages.Aula.Detalhe>(p => p.Add(x => x.Id, 105).Add(x => x.playlistId, 12).Add(x => x.cursoId, 1));
        ultima.WaitForAssertion(() => Assert.Contains("Marcar como concluída", ultima.Markup));
        Assert.DoesNotContain("Próxima aula", ultima.Markup);
    }

    [Fact]
    public void AulaMostraOsAnexosEOMuralAbreAoClicar()
    {
        Entrar();
        var aula = Render<Web.Pages.Aula.Detalhe>(p => p.Add(x => x.Id, 101).Add(x => x.playlistId, 11).Add(x => x.cursoId, 1));
        // Lesson 101 has two attachments, listed in this order. The second row carries the
        // play_circle icon text.
        aula.WaitForAssertion(() => Assert.Equal(new[] { "Modelo de perfil de cliente", "Gravação comentada" }, aula.FindAll(".link-anexo").Select(a => a.TextContent)));
        Assert.Contains("play_circle", aula.FindAll(".div-anexos")[1].TextContent);
        // The wall's expansion panel starts collapsed with an inline display: none. After the
        // summary is clicked, the style attribute is removed entirely rather than changed.
        Assert.Contains("display: none", aula.Find(".mat-expansion-panel__details").GetAttribute("style"));

        Tentar(() => aula.Find(".mat-expansion-panel__summary").Click());
        aula.WaitForAssertion(() => Assert.Null(aula.Find(".mat-expansion-panel__details").GetAttribute("style")));
        // Two Rolar calls come before the first wall question is expected.
        Rolar(aula);
        Rolar(aula);
        aula.WaitForAssertion(() => Assert.Equal("Onde encontro o modelo de perfil?", aula.Find(".texto-pergunta").TextContent));
    }

    [Fact]
    public async Task AnexoEnviadoFicaGuardadoEApareceNaAula()
    {
        var token = Entrar();
        var formulario = Render<Web.Pages.Aula.Cadastro>(p => p.Add(x => x.midiaId, 101));
        // When the form is submitted with no file chosen, every p stays empty: no file name and no
        // stored address appear.
        Tentar(() => formulario.Find("button.mdc-button").Click());
        Assert.All(formulario.FindAll("p"), p => Assert.Equal("", p.TextContent));

        // UploadFiles feeds a text file into the InputFile, and the first p then shows its name.
        // After submitting, the second p shows the stored address, which ends in that file name.
        formulario.FindComponent<InputFile>().UploadFiles(InputFileContent.CreateFromText("Roteiro de ligação", "roteiro.txt", contentType: "text/plain"));
        formulario.WaitForAssertion(() => Assert.Equal("roteiro.txt", formulario.Find("p").TextContent));
        Tentar(() => formulario.Find("button.mdc-button").Click());

        string endereco = null;
        // The assertion captures the address as it checks it, so the download below uses exactly
        // what the page showed. It is allowed ten seconds because the address only appears once
        // the file has been stored.
        formulario.WaitForAssertion(() => Assert.EndsWith("/roteiro.txt", endereco = formulario.FindAll("p")[1].TextContent), TimeSpan.FromSeconds(10));
        Assert.Equal("Roteiro de ligação", await new HttpClient().GetStringAsync(endereco));
        // The attachment list for resource 101 with entidade=0 is read through the API. The newest
        // attachment is the last entry and must match the shown address, have type Txt and keep
        // the original file name.
        var anexo = Chamar<List<AnexoDTO>>(token, "Anexo/Listar?recursoId=101&entidade=0").Last();
        Assert.Equal((endereco, eAnexoTipo.Txt, "roteiro.txt"), (anexo.URL, anexo.Tipo, anexo.Arquivo));
    }
}
