/*
 * Exercises the event pages after sign-in. It covers the future and past lists paging in on Rolar,
 * text search and tag filters, the live-event dialog and its join flow, event detail with sign-up
 * and seat counts, the in-app and external-window viewers, and the question wall with votes,
 * search and moderated posting. JS modules are replaced with bUnit interop mocks so the tests can
 * check which functions ran and with what arguments. Chamar reads the API state back after each
 * action.
 */
using Bunit;
using Calvetro.Club.Domain.DTO;
using Calvetro.Club.Domain.Enums;
using Calvetro.Club.Service.Services;
using Calvetro.Club.Web.Components;
using Calvetro.Club.Web.Pages.Evento;
using Calvetro.Club.Web.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;

namespace Calvetro.Club.Tests;

public class EventosTestes : TesteWeb
{
    /// <summary>
    /// Event titles are the .titulo elements, in render order.
    /// </summary>
    private static string[] Titulos(IRenderedComponent<IComponent> pagina) => pagina.FindAll(".titulo").Select(t => t.TextContent).ToArray();

    [Fact]
    public void EventosFuturosCarregamPaginaAPaginaAoRolarAteAUltima()
    {
        Entrar();
        var pagina = Render<ListaFuturos>();

        // There are six future events: five on the first page and one on the second. A third Rolar
        // loads nothing, so that count is checked at once. The list starts with the live event and
        // never includes 'Ao vivo: Painel dos gestores'.
        Rolar(pagina);
        pagina.WaitForAssertion(() => Assert.Equal(5, Titulos(pagina).Length));
        Rolar(pagina);
        pagina.WaitForAssertion(() => Assert.Equal(6, Titulos(pagina).Length));
        Rolar(pagina);
        Assert.Equal(6, Titulos(pagina).Length);
        Assert.Equal("Ao vivo: Prospecção ativa na prática", Titulos(pagina)[0]);
        Assert.DoesNotContain("Ao vivo: Painel dos gestores", Titulos(pagina));
        Assert.Equal("Eventos Futuros", Services.GetRequiredService<TituloService>().Titulo);
    }

    [Fact]
    public void EventosPassadosPesquisamPorTextoEFiltramPelaTagClicada()
    {
        Entrar();
        var pagina = Render<ListaPassados>();
        Rolar(pagina);
        pagina.WaitForAssertion(() => Assert.Equal("Ao vivo: Abertura do ano comercial", Titulos(pagina)[0]));

        // Search runs on the #btn click, and 'feedback' finds the title with a capital F. Clearing
        // the box and searching again brings back the first page of five.
        Tentar(() => pagina.Find("input.form-control").Change("feedback"));
        Tentar(() => pagina.Find("#btn").Click());
        pagina.WaitForAssertion(() => Assert.Equal(new[] { "Ao vivo: Feedback para o time" }, Titulos(pagina)));

        Tentar(() => pagina.Find("input.form-control").Change(""));
        Tentar(() => pagina.Find("#btn").Click());
        pagina.WaitForAssertion(() => Assert.Equal(5, Titulos(pagina).Length));
        // Clicking a tag narrows the list to the two events with that tag and shows a chip.
        // Removing the chip restores five and removes the .mt-1 area.
        Tentar(() => pagina.FindAll(".div-tag").First(t => t.TextContent.Contains("Ferramentas")).Click());
        pagina.WaitForAssertion(() => Assert.Equal(new[] { "Vídeo: Automação de e-mails", "Ao vivo: Pipeline saudável" }, Titulos(pagina)));
        Assert.Equal("Ferramentas", pagina.Find(".mt-1 .mdc-chip__text").TextContent);

        Tentar(() => pagina.Find(".mdc-chip__icon--trailing").Click());
        pagina.WaitForAssertion(() => Assert.Equal(5, Titulos(pagina).Length));
        Assert.Empty(pagina.FindAll(".mt-1"));
        Assert.Equal("Eventos Passados", Services.GetRequiredService<TituloService>().Titulo);
    }

    [Fact]
    public void ParticiparDoEventoAoVivoInscreveEAbreAReuniao()
    {
        var token = Entrar();
        var botao = JSInterop.SetupModule("./js/BotaoInscricao.js");
        var pagina = Render<ListaFuturos>();
        // The live-event dialog opens by itself once the list loads, showing event 1.
        pagina.WaitForAssertion(() => Assert.Equal("Prospecção ativa na prática", pagina.Find("#dialog-aovivo .titulo-modal").TextContent));

        // Participating signs up to event 1 and calls atualizaBotaoInscricao with (1, true). It
        // then opens the meeting page through eval in a 1300 by 630 window and closes the dialog.
        Tentar(() => pagina.Find(".button-participar").Click());

        pagina.WaitForAssertion(() => botao.VerifyInvoke("atualizaBotaoInscricao"));
        Assert.Equal(new object[] { 1, true }, botao.Invocations["atualizaBotaoInscricao"].Single().Arguments);
        Assert.Contains("openNewWindow('http://localhost/evento/reuniao/1', 1300, 630);", JSInterop.Invocations["eval"].Single().Arguments);
        Assert.True(Chamar<MidiaDTO>(token, "Midia/Buscar?Id=1").Inscrito);
        Assert.Empty(pagina.FindAll("#dialog-aovivo"));

        // Calling ParticiparEvento again for an event already signed up opens the window a second
        // time and leaves the sign-up in place, so a repeated join does not cancel it.
        pagina.InvokeAsync(pagina.FindComponent<CalvetroModalAoVivo>().Instance.ParticiparEvento.InvokeAsync).Wait();
        pagina.WaitForAssertion(() => Assert.Equal(2, JSInterop.Invocations["eval"].Count));
        Assert.True(Chamar<MidiaDTO>(token, "Midia/Buscar?Id=1").Inscrito);
    }

    [Fact]
    public void EventoSemSinalDeAssistirOuSemContagemDeInscritosNaoQuebraOCard()
    {
        // The event has no Data, so no watch button renders. Given only a capacity of 40, the
        // label shows the plain limit.
        var evento = new MidiaDTO { Id = 5, URL = "https://calvetro.club/sala", Capacidade = 40 };
        var botao = Render<CalvetroBotaoAssistir>(p => p.Add(x => x.Evento, evento).Add(x => x.EventoTipo, eEventoTipo.Futuro));
        Assert.Empty(botao.FindAll(".button-assistir"));

        var vagas = Render<CalvetroLabelParticipantes>(p => p.Add(x => x.Capacidade, 40).Add(x => x.EventoTipo, eEventoTipo.Futuro));
        Assert.Contains("Limite 40 participantes", vagas.Find(".capacidade-disponivel").TextContent);
    }

    [Fact]
    public void OIconeDeFecharFechaODialogoAoVivo()
    {
        Entrar();
        var pagina = Render<ListaFuturos>();
        pagina.WaitForAssertion(() => pagina.Find("#dialog-aovivo"));

        Tentar(() => pagina.Find(".icon-fechar button").Click());

        pagina.WaitForAssertion(() => Assert.Empty(pagina.FindAll("#dialog-aovivo")));
    }

    [Fact]
    public void DetalheDoEventoInscreveEDesinscreveAcompanhandoAsVagas()
    {
        Entrar();
        // Event 3 starts with 15 seats left. Each click toggles the sign-up and moves the count by
        // one, from 15 to 14 and back.
        var pagina = Render<Detalhe>(p => p.Add(x => x.Id, 3).Add(x => x.EventoTipo, eEventoTipo.Futuro));
        pagina.WaitForAssertion(() => Assert.Equal("Inscrever", pagina.Find("#botao-inscricao-3").TextContent));
        Assert.Contains("Restando 15 vagas", pagina.Find(".icon-person").TextContent);
        pagina.WaitForAssertion(() => Assert.Equal(new[] { "Marina Souza", "Rafael Lima" }, pagina.FindAll(".palestrante-nome").Select(p => p.TextContent)));
        Assert.Contains("Adicionar Evento na Agenda", pagina.Find("#button-agenda").TextContent);

        Tentar(() => pagina.Find("#botao-inscricao-3").Click());
        pagina.WaitForAssertion(() => Assert.Equal("Desinscrever", pagina.Find("#botao-inscricao-3").TextContent));
        Assert.Contains("Restando 14 vagas", pagina.Find(".icon-person").TextContent);

        Tentar(() => pagina.Find("#botao-inscricao-3").Click());
        pagina.WaitForAssertion(() => Assert.Equal("Inscrever", pagina.Find("#botao-inscricao-3").TextContent));
        Assert.Contains("Restando 15 vagas", pagina.Find(".icon-person").TextContent);
    }

    [Fact]
    public void EventoLotadoDesabilitaOBotaoEOStandInRecusaAInscricao()
    {
        var token = Entrar();
        // Event 2 is full, so its button is disabled. The API refuses a sign-up to it (false)
        // while accepting one to event 3 (true).
        var pagina = Render<Detalhe>(p => p.Add(x => x.Id, 2).Add(x => x.EventoTipo, eEventoTipo.Futuro));
        pagina.WaitForAssertion(() => Assert.True(pagina.Find("#botao-inscricao-2").HasAttribute("disabled")));
        Assert.Contains("Todas as vagas ocupadas", pagina.Find(".icon-person").TextContent);

        Assert.False(Chamar<bool>(token, "MidiaInscricao/Salvar?MidiaId=2", true));
        Assert.True(Chamar<bool>(token, "MidiaInscricao/Salvar?MidiaId=3", true));
    }

    [Fact]
    public void EventoPassadoSemGravacaoAvisaEDesabilitaAssistir()
    {
        Entrar();
        // Past event 9 has no recording: watch is disabled, the page says the event has ended, and
        // there is no add-to-calendar button.
        var pagina = Render<Detalhe>(p => p.Add(x => x.Id, 9).Add(x => x.EventoTipo, eEventoTipo.Passado));

        pagina.WaitForAssertion(() => Assert.True(pagina.Find(".button-assistir").HasAttribute("disabled")));
        Assert.Contains("Este evento já acabou!", pagina.Markup);
        Assert.Empty(pagina.FindAll("#button-agenda"));
    }

    [Fact]
    public void AssistirDentroDoAppMostraASalaEOMuralEAJanelaDaReuniaoNaoTemMenu()
    {
        Entrar();
        // rota renders a page through RouteView with MainLayout as the default and Id 1 as the
        // route value, the way routing would. This lets the test see which layout parts, such as
        // #tab-group, each page ends up with.
        RenderFragment rota<T>() => b =>
        {
            b.OpenComponent<RouteView>(0);
            b.AddAttribute(1, "RouteData", new RouteData(typeof(T), new Dictionary<string, object> { ["Id"] = 1 }));
            b.AddAttribute(2, "DefaultLayout", typeof(MainLayout));
            b.CloseComponent();
        };

        var aba = Render(rota<ExibicaoAbaInterna>());
        aba.WaitForAssertion(() => Assert.Equal("https://calvetro.clickmeeting.com/prospeccao-ativa", aba.Find("iframe.iframe-clickmeeting").GetAttribute("src")));
        Assert.NotNull(aba.Find(".div-mural-perguntas"));
        Assert.NotNull(aba.Find("#tab-group"));

        // The external window shows only the meeting iframe, with no tab group and no wall.
        var janela = Render(rota<ExibicaoJanelaExterna>());
        janela.WaitForAssertion(() => janela.Find("iframe.iframe-clickmeeting-janela-externa"));
        Assert.Empty(janela.FindAll("#tab-group"));
        Assert.Empty(janela.FindAll(".div-mural-perguntas"));
    }

    [Fact]
    public void MuralCarregaAoAparecerCurtePesquisaEPerguntaVaiParaModeracao()
    {
        var token = Entrar();
        var pagina = Render<Detalhe>(p => p.Add(x => x.Id, 1).Add(x => x.EventoTipo, eEventoTipo.Futuro));
        pagina.WaitForAssertion(() => Assert.Contains("Roteiro de prospecção", pagina.Find(".link-anexo").TextContent));
        string[] perguntas() => pagina.FindAll(".texto-pergunta").Select(p => p.TextContent).ToArray();

        // The first Rolar brings no questions, the second loads five, and the third loads the
        // remaining two.
        Rolar(pagina);
        Assert.Empty(perguntas());
        Rolar(pagina);
        pagina.WaitForAssertion(() => Assert.Equal(5, perguntas().Length));
        Rolar(pagina);
        pagina.WaitForAssertion(() => Assert.Equal(7, perguntas().Length));

        // The vote icon on the second question toggles: one click raises its votes from 6 to 7,
        // and a second click takes them back to 6.
        Tentar(() => pagina.FindAll(".div-perguntas")[1].QuerySelector(".icon-button").Click());
        pagina.WaitForAssertion(() => Assert.Equal("7 votos", pagina.FindAll(".div-perguntas .mat-caption")[1].TextContent));
        Tentar(() => pagina.FindAll(".div-perguntas")[1].QuerySelector(".icon-button").Click());
        pagina.WaitForAssertion(() => Assert.Equal("6 votos", pagina.FindAll(".div-perguntas .mat-caption")[1].TextContent));

        // A posted question goes to moderation. A snackbar says so, the textarea is cleared, and
        // the API list for the event does not yet contain the question.
        Tentar(() => pagina.Find("textarea").Input("Posso usar um roteiro pronto?"));
        Tentar(() => pagina.FindAll("button.mdc-button").Single(b => b.TextContent == "Enviar").Click());
        pagina.WaitForAssertion(() => Assert.Contains("enviada para moderação", pagina.Find(".mdc-snackbar").TextContent));
        Assert.Equal("", pagina.Find("textarea").GetAttribute("value"));
        Assert.DoesNotContain(Chamar<List<MensagemDTO>>(token, "Mensagem/Listar?midiaId=1&Pagina=1&texto="), m => m.Texto.StartsWith("Posso"));

        // The selectors are scoped to .div-mural-perguntas so the wall's own search box and button
        // are used. 'horário' matches a single question.
        Tentar(() => pagina.Find(".div-mural-perguntas input.form-control").Change("horário"));
        Tentar(() => pagina.Find(".div-mural-perguntas #btn").Click());
        pagina.WaitForAssertion(() => Assert.Equal(new[] { "Qual o melhor horário para ligar?" }, perguntas()));
    }
}
