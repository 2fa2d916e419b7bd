/*
 * Request and response shape for a media item, extending BlocoMidiaDTO with category, schedule,
 * enrollment, tag, speaker and playlist data. Its helpers pull the source out of an embed snippet
 * and set the watch-button and live-label flags by comparing Data with the current time in the
 * user's time zone.
 */
using Calvetro.Club.Domain.Enum;
using Calvetro.Club.Domain.Enums;
using Calvetro.Club.Domain.Helpers;

namespace Calvetro.Club.Domain.DTO
{
    public class MidiaDTO : BlocoMidiaDTO
    {
        public IdNomeDTO Categoria { get; set; }
        public string URLDivulgacao { get; set; }
        public string URLImagem { get; set; }
        public int? Capacidade { get; set; }
        public int? ProximaId { get; set; }
        public bool? Inscrito { get; set; }
        public bool? BotaoAssistir { get; set; }
        public bool? LabelAoVivo { get; set; }
        public int? MensagensPendentes { get; set; }
        public DateTime? Data { get; set; }
        public int? Inscricoes { get; set; }
        public eTipoRecurso? Tipo { get; set; }
        public IEnumerable<eTipoPerfil> Acessos { get; set; }
        public eSituacaoProgresso? Progresso { get; set; }
        public IEnumerable<TagDTO> Tags { get; set; }
        public int? CursoId { get; set; }
        public int? PlaylistId { get; set; }
        public int? PlaylistIdAntigo { get; set; }
        public Guid? Guid { get; set; }
        public IEnumerable<PalestranteDTO> Palestrantes { get; set; }

        public string URLGoogleAgenda { get; set; }

        public string FormatarUrl()
        {
            // For an embed snippet, takes the text after the last src=" and cuts it at the first
            // &w; for text ending in src="ABC&w=1" the result is ABC. A null URL throws.
            if (URL.Contains("src=\""))
                return URL.Split("src=\"", StringSplitOptions.None).LastOrDefault().Split("&w", StringSplitOptions.None).FirstOrDefault();
            else
                return URL;
        }

        public bool TemPalestrantes()
        {
            return Palestrantes != null && Palestrantes.Any();
        }

        public void ExibirBotaoAssistir(string FusoHorario)
        {
            var dataAtual = DateHelper.Safe(DateTime.UtcNow, FusoHorario);
            var noventaMinutos = new TimeSpan(0, 90, 0);
            var dataAtualMais = dataAtual.Add(noventaMinutos);

            // True from 90 minutes before Data onward; with Data at 20:00, a current time of 18:31
            // gives 20:01, so true. A null Data makes the comparison false.
            BotaoAssistir = dataAtualMais >= Data;
        }

        public void ExibirLabelAoVivo(string FusoHorario)
        {
            var dataAtual = DateHelper.Safe(DateTime.UtcNow, FusoHorario);
            var cincoMinutos = new TimeSpan(0, 5, 00);
            var quarentaECincoMinutos = new TimeSpan(0, 45, 00);
            var diferenca = dataAtual - Data;

            // Live from 5 minutes before Data to 45 minutes after, both ends inclusive: with Data
            // at 20:00, 19:55 through 20:45 show the label. A null Data gives a null difference
            // and false.
            LabelAoVivo = diferenca >= -cincoMinutos && diferenca <= quarentaECincoMinutos;
        }
    }

    public class MidiaPlaylistDTO : CalvetroDTO
    {
        public int Id { get; set; }

        public int MidiaId { get; set; }

        public int PlaylistId { get; set; }
    }
}
