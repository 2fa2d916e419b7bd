// Stand-in for the Calvetro Club back-end API: what it knows, read from the data file, and what
// members do during the run, kept in memory.
using Calvetro.Club.Domain.Classes;
using Calvetro.Club.Domain.DTO;
using Calvetro.Club.Domain.Enums;
using Calvetro.Club.Domain.Helpers;

namespace CalvetroApi;

public class Dados
{
    /// <summary>Events, each with its tags, speakers and access list.</summary>
    public List<MidiaDado> Midias { get; set; } = new();
    /// <summary>Courses, each with its playlists and their lessons (ProximaId chains them).</summary>
    public List<CursoDTO> Cursos { get; set; } = new();
    public List<AnexoDTO> Anexos { get; set; } = new();
    public List<MensagemDado> Mensagens { get; set; } = new();
    public List<SegmentacaoDado> Segmentacoes { get; set; } = new();

    public List<Anexo> AnexosGuardados { get; } = new();
    public List<Mensagem> MensagensGuardadas { get; } = new();
    public Dictionary<int, string> Autores { get; } = new();
    public List<MensagemLike> Curtidas { get; } = new();
    public List<MidiaInscricao> Inscricoes { get; } = new();
    public Dictionary<(int Usuario, int Midia), eSituacaoProgresso> Progresso { get; } = new();

    public static Dados Carregar(string caminho)
    {
        var dados = JsonCalvetro.Deserialize<Dados>(File.ReadAllText(caminho));
        // Event times are given in minutes from now, in the club's time zone, so the set stays current.
        var agora = DateHelper.Safe(DateTime.UtcNow, null);
        var outros = 1000;
        foreach (var midia in dados.Midias)
        {
            midia.Data = agora.AddMinutes(midia.Minutos);
            for (var i = 0; i < midia.OutrosInscritos; i++)
                dados.Inscricoes.Add(new MidiaInscricao { MidiaId = midia.Id.Value, UsuarioCadastroId = outros++ });
        }
        foreach (var curso in dados.Cursos)
            foreach (var playlist in curso.Playlists)
                foreach (var aula in playlist.Midias)
                {
                    aula.PlaylistId = playlist.Id;
                    aula.CursoId = curso.Id;
                }
        foreach (var anexo in dados.Anexos)
            dados.AnexosGuardados.Add(new Anexo(anexo, new TokenDTO()) { Id = anexo.Id.Value });
        foreach (var mensagem in dados.Mensagens)
        {
            dados.MensagensGuardadas.Add(new Mensagem { Id = mensagem.Id, MidiaId = mensagem.MidiaId, Texto = mensagem.Texto, SituacaoRegistro = eSituacaoRegistro.Ativo });
            dados.Autores[mensagem.Id] = mensagem.Nome;
            dados.Curtidas.AddRange(mensagem.Curtidas.Select(u => new MensagemLike { MensagemId = mensagem.Id, UsuarioCadastroId = u }));
        }
        return dados;
    }

    public IEnumerable<MidiaDTO> Aulas => Cursos.SelectMany(c => c.Playlists).SelectMany(p => p.Midias);
}

public class MidiaDado : MidiaDTO
{
    /// <summary>Start of the event, in minutes from when the data is read (negative: past).</summary>
    public int Minutos { get; set; }
    /// <summary>Enrolments of other members already there.</summary>
    public int OutrosInscritos { get; set; }
}

public class MensagemDado
{
    public int Id { get; set; }
    public int MidiaId { get; set; }
    public string Nome { get; set; }
    public string Texto { get; set; }
    /// <summary>Members who like the question.</summary>
    public int[] Curtidas { get; set; } = Array.Empty<int>();
}

/// <summary>A group of members whose metric dropped, and the resources recommended to them.</summary>
public class SegmentacaoDado
{
    public eSpotterMetrica Metrica { get; set; }
    public int[] Usuarios { get; set; } = Array.Empty<int>();
    public List<RecomendacaoRecursoDTO> Recursos { get; set; } = new();
}
