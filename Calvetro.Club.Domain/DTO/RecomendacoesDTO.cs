/*
 * Recommended resource ids for one metric, split into arrays of media (Eventos), courses and
 * attachments.
 */
using Calvetro.Club.Domain.Enums;

namespace Calvetro.Club.Domain.DTO
{
    public class RecomendacoesDTO
    {
        public eSpotterMetrica Metrica { get; set; }
        public string Titulo { get; set; }
        public string Descricao { get; set; }
        public int[] Eventos { get; set; }
        public int[] Cursos { get; set; }
        public int[] Anexos { get; set; }

        public RecomendacoesDTO() { }

        public RecomendacoesDTO(eSpotterMetrica Metrica)
        {
            this.Metrica = Metrica;
            // Starts with empty arrays, not null, so a metric with no matches still iterates and
            // serializes as empty lists.
            Eventos = new int[0];
            Cursos = new int[0];
            Anexos = new int[0];
        }

        public RecomendacoesDTO(eSpotterMetrica Metrica, List<RecomendacaoRecursoDTO> recomendacoesRecurso)
        {
            this.Metrica = Metrica;
            // Null ids are skipped and duplicates dropped per kind, and AulaId is not read;
            // MidiaIds 3, 3, null, 7 give Eventos [3, 7].
            Eventos = recomendacoesRecurso.Where(x => x.MidiaId != null).Select(x => x.MidiaId.Value).Distinct().ToArray();
            Cursos = recomendacoesRecurso.Where(x => x.CursoId != null).Select(x => x.CursoId.Value).Distinct().ToArray();
            Anexos = recomendacoesRecurso.Where(x => x.AnexoId != null).Select(x => x.AnexoId.Value).Distinct().ToArray();
        }
    }
}
