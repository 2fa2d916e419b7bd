/*
 * Ties a segmentation to a recommended resource through nullable media, course, attachment or
 * class ids.
 */
namespace Calvetro.Club.Domain.DTO
{
    public class RecomendacaoRecursoDTO
    {
        public int SegmentacaoId { get; set; }
        public int? MidiaId { get; set; }
        public int? CursoId { get; set; }
        public int? AnexoId { get; set; }
        public int? AulaId { get; set; }
    }
}
