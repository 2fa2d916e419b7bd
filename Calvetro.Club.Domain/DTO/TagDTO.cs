/*
 * A tag with an optional id of the resource it is attached to.
 */
namespace Calvetro.Club.Domain.DTO
{
    public class TagDTO : IdNomeDTO
    {
        public int? RecursoId { get; set; }
    }
}
