/*
 * Unit tests of domain helpers and DTOs that render no pages. They cover JWT creation and
 * checking, ordering items linked by a next id, the live-event time windows, profile checks, blob
 * storage, an HTTP request helper, and how entities and DTOs derive their fields. Most tests build
 * inputs inline and compare tuples, so several fields are checked in one assertion. The blob test
 * needs the local development storage emulator running. The request test starts its own server on
 * a free local port.
 */
using System.Collections.Specialized;
using System.ComponentModel.DataAnnotations;
using System.Net;
using Calvetro.Club.Domain.Classes;
using Calvetro.Club.Domain.DTO;
using Calvetro.Club.Domain.DTO.ClickMeeting;
using Calvetro.Club.Domain.Enum;
using Calvetro.Club.Domain.Enums;
using Calvetro.Club.Domain.Helpers;
using Calvetro.Club.Domain.Helpers.Exceptions;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;

namespace Calvetro.Club.Tests;

public class DominioTestes
{
    [Fact]
    public void JwtAssinadoComAChaveDoClubeVoltaComListasEObjetos()
    {
        // The profile is given as 'GERENTE' and read back as eTipoPerfil.Gerente, so profile text
        // maps regardless of case. The claim list and the nested Empresa survive the encode and
        // decode round trip. An unknown profile such as 'visitante' makes the constructor throw
        // ArgumentException.
        var token = new TokenDTO(5, 2, "Ana", "ana@calvetro.club", "GERENTE") { Claims = new[] { new ClaimDTO() }, Empresa = new IdNomeDTO(2) { Nome = "Calvetro" } };
        var jwt = JWT.Create(token);

        Assert.True(JWT.ValidateTokenWithCalvetroKey(jwt));
        var lido = JWT.Decode<TokenDTO>(jwt);
        Assert.Equal((eTipoPerfil.Gerente, 40, "Calvetro"), (lido.Role, lido.Claims.Single().Funcionalidade, lido.Empresa.Nome));
        // A token created with a different key must fail the check, so the check depends on the
        // key and not only on the token's shape.
        Assert.False(JWT.ValidateTokenWithCalvetroKey(JWT.Create(token, "outra-chave")));
        Assert.Throws<ArgumentException>(() => new TokenDTO(5, 2, "Ana", "ana@calvetro.club", "visitante"));
    }

    [Fact]
    public void OrdenacaoEncadeadaSegueOsProximosERecusaCadeiasQuebradas()
    {
        // The input order is 3, then 1 pointing to 2, then 2 pointing to 3. The chain is followed
        // from 1 through 2 to 3, whatever the array order.
        var ordenador = new IdProximaDTO();
        var playlists = new[] { new PlaylistDTO { Id = 3 }, new PlaylistDTO { Id = 1, ProximaId = 2 }, new PlaylistDTO { Id = 2, ProximaId = 3 } };
        Assert.Equal(new int?[] { 1, 2, 3 }, ordenador.OrdenacaoEncadeada(playlists).Select(p => p.Id));
        // For plain IdProximaDTO items, the method also fills Ordem with each item's position in
        // the chain, starting at 1.
        Assert.Equal(new int?[] { 1, 2, 3 }, ordenador.OrdenacaoEncadeada(playlists.Select(p => new IdProximaDTO { Id = p.Id.Value, ProximaId = p.ProximaId })).Select(p => p.Ordem));

        // Two items with no next id give two chain ends. Two items pointing at 3 give a fork. Both
        // cases throw a ValidationException whose message states the problem; the second message
        // lists the ids that are pointed to more than once.
        Assert.Equal("Mais de um elemento sem próximo.", Assert.Throws<ValidationException>(() =>
            ordenador.OrdenacaoEncadeada(new[] { new IdProximaDTO { Id = 1 }, new IdProximaDTO { Id = 2 } })).Message);
        Assert.Equal("Elementos 3 recebem mais de um apontamento.", Assert.Throws<ValidationException>(() =>
            ordenador.OrdenacaoEncadeada(new[] { new IdProximaDTO { Id = 1, ProximaId = 3 }, new IdProximaDTO { Id = 2, ProximaId = 3 }, new IdProximaDTO { Id = 3 } })).Message);
    }

    [Fact]
    public void EventoFicaAoVivoDeCincoMinutosAntesAteQuarentaECincoDepoisEAssistirAbreNoventaMinutosAntes()
    {
        // Offsets are counted from DateHelper.Safe(UtcNow, null). The expected pairs follow the
        // windows in the test name. At 3 minutes ahead the event is live and watchable. At 60
        // minutes ahead it is only watchable, being inside 90. At 120 ahead it is neither. At 50
        // minutes past it is no longer live, being beyond 45, but still watchable. With no date
        // both signals are off.
        var agora = DateHelper.Safe(DateTime.UtcNow, null);
        (bool?, bool?) sinais(DateTime? data)
        {
            var midia = new MidiaDTO { Data = data };
            midia.ExibirLabelAoVivo(null);
            midia.ExibirBotaoAssistir(null);
            return (midia.LabelAoVivo, midia.BotaoAssistir);
        }

        Assert.Equal((true, true), sinais(agora.AddMinutes(3)));
        Assert.Equal((false, true), sinais(agora.AddMinutes(60)));
        Assert.Equal((false, false), sinais(agora.AddMinutes(120)));
        Assert.Equal((false, true), sinais(agora.AddMinutes(-50)));
        Assert.Equal((false, false), sinais(null));
    }

    [Fact]
    public void AcessoSoRecusaPerfilForaDeUmaListaPreenchida()
    {
        // A null list of allowed profiles lets any profile through. Only a filled list that lacks
        // the user's profile throws UnauthorizedAccessException.
        AcessoHelper.Validar(null, eTipoPerfil.Vendedor);
        AcessoHelper.Validar(new[] { eTipoPerfil.Vendedor }, eTipoPerfil.Vendedor);
        Assert.Throws<UnauthorizedAccessException>(() => AcessoHelper.Validar(new[] { eTipoPerfil.Gerente }, eTipoPerfil.Vendedor));
    }

    [Fact]
    public async Task BlobStorageGuardaServeEApagaOArquivo()
    {
        // The connection string targets the local storage emulator. The container is created first
        // with public blob access because the test reads the uploaded file anonymously over HTTP.
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string> { ["ConnectionStrings:BlobStorage"] = "UseDevelopmentStorage=true" }).Build();
        await CloudStorageAccount.Parse("UseDevelopmentStorage=true").CreateCloudBlobClient().GetContainerReference("calvetro-club")
            .CreateIfNotExistsAsync(BlobContainerPublicAccessType.Blob, null, null);
        var blob = new BlobStorage(config);
        // A new Guid in the blob name keeps repeated runs from reading or deleting each other's
        // files.
        var nome = $"teste/{Guid.NewGuid():N}.txt";

        var endereco = await blob.SetBlobByName(nome, "conteúdo"u8.ToArray());
        Assert.Equal("conteúdo", await new HttpClient().GetStringAsync(endereco));
        // After DeleteBlob, the same address answers 404, so the delete removes the stored file
        // itself.
        await blob.DeleteBlob(nome);
        Assert.Equal(HttpStatusCode.NotFound, (await new HttpClient().GetAsync(endereco)).StatusCode);
    }

    [Fact]
    public async Task RequestHelperFazGetPostEFormularioComOCabecalhoERecusaUmaFalha()
    {
        // Port 0 lets the OS pick a free port. app.Urls is read only after StartAsync, when the
        // real port is known.
        var servidor = WebApplication.CreateSlimBuilder();
        servidor.WebHost.UseUrls("http://127.0.0.1:0");
        await using var app = servidor.Build();
        // The GET echo returns the value of the header named Chave. Getting "valor" back shows
        // that RequestHelper sends the header pair given to its constructor.
        app.MapGet("eco", (HttpRequest r) => Results.Json(new IdNomeDTO(1) { Nome = r.Headers["Chave"] }));
        // The POST echo returns the raw body as JSON. The DTO coming back with the same Nome shows
        // that the body was sent as serialized JSON.
        app.MapPost("eco", async (HttpRequest r) => Results.Text(await new StreamReader(r.Body).ReadToEndAsync(), "application/json"));
        // Returns the name of the file posted under the form field "data", which is the field name
        // used by the form built below.
        app.MapPost("arquivo", async (HttpRequest r) => Results.Text((await r.ReadFormAsync()).Files["data"].FileName));
        app.MapGet("falha", () => Results.Text("quebrou", statusCode: 500));
        await app.StartAsync();
        var url = app.Urls.Single() + "/";
        var helper = new RequestHelper("Chave", "valor");

        Assert.Equal("valor", (await helper.Request<IdNomeDTO>(eTipoRequest.Get, url + "eco")).Nome);
        Assert.Equal("Ana", (await helper.Request<IdNomeDTO>(eTipoRequest.Post, url + "eco", new IdNomeDTO(2) { Nome = "Ana" })).Nome);
        var formulario = new MultipartFormDataContent { { new ByteArrayContent(new byte[] { 1 }), "data", "a.pdf" } };
        Assert.Equal("a.pdf", await helper.Request<string>(eTipoRequest.PostFormData, url + "arquivo", formData: formulario));
        // A 500 reply makes Request throw a plain Exception whose message is the response body.
        Assert.Equal("quebrou", (await Assert.ThrowsAsync<Exception>(() => helper.Request<string>(eTipoRequest.Get, url + "falha"))).Message);
    }

    [Fact]
    public void RecomendacoesTrazemOTextoDaMetricaEIdsSemRepeticao()
    {
        // The title depends on the metric: AtividadesConcluidas has text, while LeadsCadastrados
        // has none and yields null.
        Assert.Equal("Aumentar as suas atividades", new RecomendacaoDTO(eSpotterMetrica.AtividadesConcluidas).Titulo);
        Assert.Null(new RecomendacaoDTO(eSpotterMetrica.LeadsCadastrados).Titulo);

        // Media 3 is listed twice but appears once in Eventos. The CursoId on the second item
        // fills Cursos, and AnexoId 4 fills Anexos.
        var grupo = new RecomendacoesDTO(eSpotterMetrica.TempoLigacao, new List<RecomendacaoRecursoDTO>
        {
            new() { MidiaId = 3 }, new() { MidiaId = 3, CursoId = 1 }, new() { AnexoId = 4, AulaId = 9 }
        });
        Assert.Equal(new[] { 3 }, grupo.Eventos);
        Assert.Equal(new[] { 1 }, grupo.Cursos);
        Assert.Equal(new[] { 4 }, grupo.Anexos);
    }

    [Fact]
    public void EntidadesVemDosDtosComOsDadosDoToken()
    {
        // The token's second argument, 2, becomes the entity's EmpresaId, and CalvetroClubId 50
        // becomes UsuarioCadastroId.
        var token = new TokenDTO(5, 2, "Ana", "ana@calvetro.club", "vendedor") { CalvetroClubId = 50 };

        // A watch?v= video address is stored in its embed form.
        var midia = new Midia(new MidiaDTO { Categoria = new IdNomeDTO(1), Tipo = eTipoRecurso.VIDEO, URL = "https://www.youtube.com/watch?v=abc" }, token);
        Assert.Equal(("https://www.youtube.com/embed/abc", 2, 50), (midia.Url, midia.EmpresaId, midia.UsuarioCadastroId));
        // A new Mensagem starts Inactive while a new Curso starts Active. Curso takes CategoriaId
        // from the nested Categoria, and Anexo takes MidiaId from the DTO's second constructor
        // argument.
        Assert.Equal(eSituacaoRegistro.Inativo, new Mensagem(3, "Pergunta", token).SituacaoRegistro);
        Assert.Equal((eSituacaoRegistro.Ativo, 7), (new Curso(new CursoDTO { Categoria = new IdNomeDTO(7) }, token) is var curso ? (curso.SituacaoRegistro, curso.CategoriaId) : default));
        Assert.Equal((8, "a.pdf"), (new Anexo(new AnexoDTO("Roteiro", 8) { URL = "a.pdf" }, token) is var anexo ? (anexo.MidiaId.Value, anexo.Url) : default));
    }

    [Fact]
    public void ParticipanteDaReuniaoUsaOUsuarioDaPlataformaQuandoHa()
    {
        // With no platform user, the attendee's login and email fill Nome and Email, and
        // HoraEntrada comes from start_date (hour 10). With a platform user, that user's Nome and
        // UsuarioSpotterId are used instead.
        var participante = new AttendeeDTO { login = "ana.reuniao", email = "ana@reuniao", start_date = new DateTime(2026, 1, 1, 10, 0, 0) };

        Assert.Equal(("ana.reuniao", "ana@reuniao", 10), new UsuarioDTO(null, participante) is var sem ? (sem.Nome, sem.Email, sem.HoraEntrada.Hour) : default);
        Assert.Equal(("Ana", 7), new UsuarioDTO(new UsuarioDTO { Nome = "Ana", UsuarioSpotterId = 7 }, participante) is var com ? (com.Nome, com.UsuarioSpotterId.Value) : default);
    }

    [Fact]
    public void RegraLeOsParametrosGuardadosEmJson()
    {
        // Parametros holds a JSON array. Deserizalizar fills ParametrosObjeto: metric 1 maps to
        // QuantidadeLigacao, Condicao and Media keep their numbers, and Valor becomes the decimal
        // 10.5.
        var regra = new RegraDTO { Parametros = "[{\"Metrica\":1,\"Condicao\":2,\"Media\":3,\"Valor\":10.5}]" };
        regra.Deserizalizar();
        var metrica = regra.ParametrosObjeto.Single();
        Assert.Equal((eSpotterMetrica.QuantidadeLigacao, 2, 3, 10.5m), (metrica.Metrica, (int)metrica.Condicao, (int)metrica.Media, metrica.Valor.Value));
    }

    [Fact]
    public void EnderecosDeVideoETrechoDeIncorporacao()
    {
        // From an iframe snippet, FormatarUrl keeps the src address and drops the w=640 parameter
        // while keeping a=1. A bare address passes through unchanged, and AjustarURLYoutube leaves
        // a youtu.be short address as it is.
        Assert.Equal("https://x.io/v?a=1", new MidiaDTO { URL = "<iframe src=\"https://x.io/v?a=1&w=640\"></iframe>" }.FormatarUrl());
        Assert.Equal("https://x.io/v", new MidiaDTO { URL = "https://x.io/v" }.FormatarUrl());
        Assert.Equal("https://youtu.be/abc", UrlHelper.AjustarURLYoutube("https://youtu.be/abc"));
    }

    [Fact]
    public void ExcecoesESaudeDescrevemOQueAconteceu()
    {
        // The NotAuthorizedException sits two levels down. Its message is returned rather than
        // 'dentro' or 'fora', so the helper reaches the innermost exception here.
        var erro = new CalvetroException(new Exception("fora", new NotAuthorizedException()), "dentro");
        Assert.Equal("Usuário não autorizado", ExceptionHelper.GetInnerExceptionMessage(erro));
        // Success follows the status code, and Status is its number. Message falls back to the
        // status name 'OK' when none is given.
        Assert.Equal((true, 200, "OK"), new HealthCheckDTO(HttpStatusCode.OK) is var ok ? (ok.Success, ok.Status, ok.Message) : default);
        Assert.Equal((false, 503, "sem banco"), new HealthCheckDTO(HttpStatusCode.ServiceUnavailable, "sem banco") is var fora ? (fora.Success, fora.Status, fora.Message) : default);
    }

    [Fact]
    public void CabecalhoLidoDaRequisicaoOuDaColecao()
    {
        var requisicao = new HttpRequestMessage();
        requisicao.Headers.Add("Chave", "valor");
        // A missing header yields an empty string rather than null, in both overloads. A null
        // collection does the same.
        Assert.Equal(("valor", ""), (HttpContextHelper.GetHeader(requisicao, "Chave"), HttpContextHelper.GetHeader(requisicao, "Outra")));
        Assert.Equal(("x", ""), (HttpContextHelper.GetHeader(new NameValueCollection { ["Chave"] = "x" }, "Chave"), HttpContextHelper.GetHeader((NameValueCollection)null, "Chave")));
    }

    [Fact]
    public void EnvioAoSpotterCobreDoPrimeiroDiaDoMesPassadoAoDoMesAtual()
    {
        // The month is not zero-padded while the day is the literal 01, so March gives "-3-01".
        // DataInicial is the first day of last month and DataFinal the first day of the current
        // month.
        var passado = DateTime.Now.AddMonths(-1);
        var envio = new SpotterEnvioDTO();
        Assert.Equal(($"{passado.Year}-{passado.Month}-01", $"{DateTime.Now.Year}-{DateTime.Now.Month}-01"), (envio.DataInicial, envio.DataFinal));
    }
}
