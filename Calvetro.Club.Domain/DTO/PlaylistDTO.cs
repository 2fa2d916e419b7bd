/*
 * A playlist with its media items, description, optional next playlist id and Guid.
 */
namespace Calvetro.Club.Domain.DTO
{
    public class PlaylistDTO : IdNomeDTO
    {
        public IEnumerable<MidiaDTO> Midias { get; set; }
        public string Descricao { get; set; }
        public int? ProximaId { get; set; }
        public Guid? Guid { get; set; }
    }
}
