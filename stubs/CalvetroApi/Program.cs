// Stand-in for the Calvetro Club back-end API, which is not part of this project. It answers every
// call the web app makes, from the data file named by the setting "Dados" and from what members did
// during the run, and leaves the rules to the domain library.
using CalvetroApi;
using Calvetro.Club.Domain.Classes;
using Calvetro.Club.Domain.DTO;
using Calvetro.Club.Domain.Enum;
using Calvetro.Club.Domain.Enums;
using Calvetro.Club.Domain.Helpers;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;

const int TamanhoPagina = 5;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddSingleton(_ => Dados.Carregar(Path.Combine(builder.Environment.ContentRootPath, builder.Configuration["Dados"])));
builder.Services.AddSingleton<BlobStorage>();
var app = builder.Build();

var container = CloudStorageAccount.Parse(app.Configuration.GetConnectionString("BlobStorage")).CreateCloudBlobClient().GetContainerReference("calvetro-club");
await container.CreateIfNotExistsAsync(BlobContainerPublicAccessType.Blob, null, null);

app.MapGet("Usuario/Login", (HttpRequest req, int usuarioId, int empresaClienteId, string nome, string email, string perfil) =>
{
    if (req.Headers.Authorization.ToString() != app.Configuration["Senha"])
        return Results.Unauthorized();
    TokenDTO token;
    try { token = new TokenDTO(usuarioId, empresaClienteId, nome, email, perfil); }
    catch (ArgumentException) { return Results.Unauthorized(); }
    // This platform's own user id; the stand-in keeps no separate user table.
    token.CalvetroClubId = usuarioId;
    return Results.Text(JWT.Create(token));
});

app.MapGet("UsuarioMidia/Recomendacoes", (HttpRequest req, Dados d) => Responder(req, d, membro =>
    d.Segmentacoes.Where(s => s.Usuarios.Contains(membro.Id)).GroupBy(s => s.Metrica)
        .Select(g => new RecomendacoesDTO(g.Key, g.SelectMany(s => s.Recursos).ToList()))
        .Where(r => r.Eventos.Length + r.Cursos.Length + r.Anexos.Length > 0).ToList()));

app.MapPost("UsuarioMidia/Salvar", async (HttpRequest req, Dados d, int MidiaId) =>
{
    var progresso = await Corpo<eSituacaoProgresso>(req);
    return Responder(req, d, membro =>
    {
        d.Progresso[(membro.CalvetroClubId, MidiaId)] = progresso;
        return true;
    });
});

app.MapGet("Midia/BuscarAoVivo", (HttpRequest req, Dados d) => Responder(req, d, membro =>
    d.Midias.Where(m => m.Tipo == eTipoRecurso.ao_vivo && Acessivel(m.Acessos, membro))
        .Select(m => Completar(d, m, membro)).FirstOrDefault(m => m.LabelAoVivo == true)));

app.MapPost("Midia/ListarEventos", async (HttpRequest req, Dados d, int Pagina, eEventoTipo Tipo) =>
{
    var pesquisa = await Corpo<PesquisaDTO>(req);
    return Responder(req, d, membro =>
    {
        // Upcoming holds what has not started yet and what is still live (45 minutes after its start).
        var limite = DateHelper.Safe(DateTime.UtcNow, membro.FusoHorario).AddMinutes(-45);
        var eventos = d.Midias.Where(m => (m.Data >= limite) == (Tipo == eEventoTipo.Futuro) && Acessivel(m.Acessos, membro)
            && Encontrado(pesquisa, m.Tags, m.Nome, m.SubTitulo, m.Descricao));
        eventos = Tipo == eEventoTipo.Futuro ? eventos.OrderBy(m => m.Data) : eventos.OrderByDescending(m => m.Data);
        return eventos.Skip(Pagina * TamanhoPagina).Take(TamanhoPagina).Select(m => Completar(d, m, membro)).ToList();
    });
});

app.MapGet("Midia/Buscar", (HttpRequest req, Dados d, int Id) => Responder(req, d, membro =>
{
    var midia = d.Midias.Concat(d.Aulas).First(m => m.Id == Id);
    AcessoHelper.Validar(midia.Acessos, membro.Role);
    return Completar(d, midia, membro);
}));

app.MapGet("Midia/BuscarProxima", (HttpRequest req, Dados d, int Id, int playlistId, int cursoId) => Responder(req, d, membro =>
{
    // The next lesson of the playlist; after its last one, the first lesson of the next playlist.
    var playlists = new IdProximaDTO().OrdenacaoEncadeada(d.Cursos.First(c => c.Id == cursoId).Playlists);
    var aulas = playlists.SkipWhile(p => p.Id != playlistId).SelectMany(Ordenar).SkipWhile(m => m.Id != Id).Skip(1);
    var proxima = aulas.FirstOrDefault();
    return proxima == null ? new MidiaDTO() : Completar(d, proxima, membro);
}));

app.MapGet("MidiaPlaylist/Listar", (HttpRequest req, Dados d, int PlaylistId) => Responder(req, d, membro =>
    Ordenar(d.Cursos.SelectMany(c => c.Playlists).First(p => p.Id == PlaylistId)).Select(m => Completar(d, m, membro)).ToList()));

app.MapPost("MidiaInscricao/Salvar", async (HttpRequest req, Dados d, int MidiaId) =>
{
    var inscrever = await Corpo<bool>(req);
    return Responder(req, d, membro =>
    {
        var midia = d.Midias.First(m => m.Id == MidiaId);
        var minha = d.Inscricoes.FirstOrDefault(i => i.MidiaId == MidiaId && i.UsuarioCadastroId == membro.CalvetroClubId);
        if (!inscrever)
            return minha == null || d.Inscricoes.Remove(minha);
        if (minha != null)
            return true;
        if (d.Inscricoes.Count(i => i.MidiaId == MidiaId) >= midia.Capacidade)
            return false;
        d.Inscricoes.Add(new MidiaInscricao(MidiaId, membro));
        return true;
    });
});

app.MapGet("Mensagem/Listar", (HttpRequest req, Dados d, int midiaId, int Pagina, string texto) => Responder(req, d, membro =>
    d.MensagensGuardadas.Where(m => m.MidiaId == midiaId && m.SituacaoRegistro == eSituacaoRegistro.Ativo
            && (string.IsNullOrEmpty(texto) || m.Texto.Contains(texto, StringComparison.OrdinalIgnoreCase)))
        .Select(m => new MensagemDTO
        {
            Id = m.Id,
            Nome = d.Autores[m.Id],
            Texto = m.Texto,
            Likes = d.Curtidas.Count(c => c.MensagemId == m.Id),
            Liked = d.Curtidas.Any(c => c.MensagemId == m.Id && c.UsuarioCadastroId == membro.CalvetroClubId)
        })
        .OrderByDescending(m => m.Likes).ThenBy(m => m.Id).Skip(Pagina * TamanhoPagina).Take(TamanhoPagina).ToList()));

app.MapPost("Mensagem/Salvar", async (HttpRequest req, Dados d, int MidiaId) =>
{
    var texto = await Corpo<string>(req);
    return Responder(req, d, membro =>
    {
        // New questions wait for moderation (Inativo), so the wall does not list them yet.
        var mensagem = new Mensagem(MidiaId, texto, membro) { Id = d.MensagensGuardadas.Select(m => m.Id).DefaultIfEmpty().Max() + 1 };
        d.MensagensGuardadas.Add(mensagem);
        d.Autores[mensagem.Id] = membro.Nome;
        return mensagem.Id;
    });
});

app.MapPost("MensagemLike/Salvar", async (HttpRequest req, Dados d, int MensagemId) =>
{
    var curtir = await Corpo<bool>(req);
    return Responder(req, d, membro =>
    {
        if (!d.MensagensGuardadas.Any(m => m.Id == MensagemId))
            return false;
        d.Curtidas.RemoveAll(c => c.MensagemId == MensagemId && c.UsuarioCadastroId == membro.CalvetroClubId);
        if (curtir)
            d.Curtidas.Add(new MensagemLike(MensagemId, membro));
        return true;
    });
});

app.MapGet("Anexo/Listar", (HttpRequest req, Dados d, int recursoId, int entidade) => Responder(req, d, membro =>
    d.AnexosGuardados.Where(a => (entidade == 0 ? a.MidiaId : a.CursoId) == recursoId)
        .Select(a => new AnexoDTO { Id = a.Id, Nome = a.Nome, URL = a.Url, Tipo = a.Tipo, MidiaId = a.MidiaId, CursoId = a.CursoId, Arquivo = a.Arquivo })
        .ToList()));

app.MapPost("Anexo/Cadastrar", async (HttpRequest req, Dados d, BlobStorage blob) =>
{
    if (Membro(req) is not TokenDTO membro)
        return Results.Unauthorized();
    var formulario = await req.ReadFormAsync();
    var arquivo = formulario.Files["data"];
    var anexo = JsonCalvetro.Deserialize<AnexoDTO>(formulario["payload"].ToString());
    using var conteudo = new MemoryStream();
    await arquivo.CopyToAsync(conteudo);
    anexo.URL = await blob.SetBlobByName($"{Guid.NewGuid():N}/{arquivo.FileName}", conteudo.ToArray());
    anexo.Arquivo = arquivo.FileName;
    if (System.Enum.TryParse<eAnexoTipo>(Path.GetExtension(arquivo.FileName).TrimStart('.'), true, out var tipo))
        anexo.Tipo = tipo;
    lock (d)
        d.AnexosGuardados.Add(new Anexo(anexo, membro) { Id = d.AnexosGuardados.Select(a => a.Id).DefaultIfEmpty().Max() + 1 });
    return Results.Text(anexo.URL);
});

app.MapGet("PalestranteEvento/Listar", (HttpRequest req, Dados d, int midiaId) => Responder(req, d, membro =>
    d.Midias.First(m => m.Id == midiaId).Palestrantes?.ToList() ?? new List<PalestranteDTO>()));

app.MapPost("Curso/Listar", async (HttpRequest req, Dados d, int Pagina) =>
{
    var pesquisa = await Corpo<PesquisaDTO>(req);
    return Responder(req, d, membro => d.Cursos.Where(c => Acessivel(c.Acessos, membro) && Encontrado(pesquisa, c.Tags, c.Nome, c.SubTitulo, c.Descricao))
        .Skip(Pagina * TamanhoPagina).Take(TamanhoPagina)
        .Select(c => { var curso = JsonCalvetro.SerializeDeserialize<CursoDTO>(c); curso.Playlists = null; return curso; }).ToList());
});

app.MapGet("Curso/Buscar", (HttpRequest req, Dados d, int Id) => Responder(req, d, membro =>
{
    var curso = JsonCalvetro.SerializeDeserialize<CursoDTO>(d.Cursos.First(c => c.Id == Id));
    AcessoHelper.Validar(curso.Acessos, membro.Role);
    curso.Playlists = new IdProximaDTO().OrdenacaoEncadeada(curso.Playlists);
    foreach (var playlist in curso.Playlists)
        playlist.Midias = Ordenar(playlist).Select(m => Completar(d, m, membro)).ToList();
    return curso;
}));

app.Run();

// The member that the call's token names, or null when JWT.ValidateTokenWithCalvetroKey rejects it.
static TokenDTO Membro(HttpRequest req)
{
    var token = req.Headers.Authorization.ToString();
    try { return JWT.ValidateTokenWithCalvetroKey(token) ? JWT.Decode<TokenDTO>(token) : null; }
    catch (Exception) { return null; }
}

static IResult Responder(HttpRequest req, Dados d, Func<TokenDTO, object> resposta)
{
    if (Membro(req) is not TokenDTO membro)
        return Results.Unauthorized();
    try
    {
        lock (d)
            return Results.Content(JsonCalvetro.Serialize(resposta(membro)), "application/json");
    }
    catch (UnauthorizedAccessException e) { return Results.Text(e.Message, statusCode: StatusCodes.Status403Forbidden); }
    catch (InvalidOperationException) { return Results.NotFound(); }
}

static async Task<T> Corpo<T>(HttpRequest req) => JsonCalvetro.Deserialize<T>(await new StreamReader(req.Body).ReadToEndAsync());

static bool Acessivel(IEnumerable<eTipoPerfil> acessos, TokenDTO membro)
{
    try { AcessoHelper.Validar(acessos, membro.Role); return true; }
    catch (UnauthorizedAccessException) { return false; }
}

static bool Encontrado(PesquisaDTO pesquisa, IEnumerable<TagDTO> tags, params string[] textos) =>
    (string.IsNullOrEmpty(pesquisa.Texto) || textos.Any(t => t != null && t.Contains(pesquisa.Texto, StringComparison.OrdinalIgnoreCase)))
    && (!ArrayHelper.PossuiConteudo(pesquisa.TagsId) || tags != null && tags.Any(t => pesquisa.TagsId.Contains(t.Id.Value)));

// The playlist's lessons in the order their ProximaId links give.
static List<MidiaDTO> Ordenar(PlaylistDTO playlist) =>
    new IdProximaDTO().OrdenacaoEncadeada(playlist.Midias.Select(m => new IdProximaDTO { Id = m.Id.Value, ProximaId = m.ProximaId }))
        .Select(o => playlist.Midias.First(m => m.Id == o.Id)).ToList();

// A copy of the media with what this member sees: enrolment, progress and the time flags.
static MidiaDTO Completar(Dados d, MidiaDTO origem, TokenDTO membro)
{
    var midia = JsonCalvetro.SerializeDeserialize<MidiaDTO>(origem);
    midia.Tags ??= new List<TagDTO>();
    midia.Inscricoes = d.Inscricoes.Count(i => i.MidiaId == midia.Id);
    midia.Inscrito = d.Inscricoes.Any(i => i.MidiaId == midia.Id && i.UsuarioCadastroId == membro.CalvetroClubId);
    midia.Progresso = d.Progresso.TryGetValue((membro.CalvetroClubId, midia.Id.Value), out var progresso) ? progresso : null;
    midia.ExibirLabelAoVivo(membro.FusoHorario);
    midia.ExibirBotaoAssistir(membro.FusoHorario);
    return midia;
}
