/*
 * A search filter of tag ids, category ids and free text; the constructor stores the three
 * arguments as given, with no null checks.
 */
namespace Calvetro.Club.Domain.DTO
{
    public class PesquisaDTO : CalvetroDTO
    {
        public PesquisaDTO(int[] TagsId, int[] CategoriasId, string Texto)
        {
            this.TagsId = TagsId;
            this.CategoriasId = CategoriasId;
            this.Texto = Texto;
        }

        public int[] TagsId { get; set; }
        public int[] CategoriasId { get; set; }
        public string Texto { get; set; }

    }
}
