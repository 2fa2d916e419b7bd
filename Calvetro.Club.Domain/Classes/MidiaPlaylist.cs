/*
 * Places a media item in a playlist and can name the media that follows it there, so ordering
 * inside a playlist is kept per row, apart from Midia.MidiaProximaId.
 */
using Calvetro.Club.Domain.Classes.Base;
using Calvetro.Club.Domain.DTO;

namespace Calvetro.Club.Domain.Classes
{
    public class MidiaPlaylist
    {
        public MidiaPlaylist() { }

        public MidiaPlaylist(
            int MidiaId,
            int PlaylistId,
            TokenDTO UsuarioToken,
            Midia MidiaProxima = null
        )
        {
            this.MidiaId = MidiaId;
            EmpresaId = UsuarioToken.EmpresaClienteId;
            // Only the id of the optional MidiaProxima is copied; when it is omitted
            // MidiaProximaId stays null and the navigation property is left unset.
            MidiaProximaId = MidiaProxima?.Id;
            this.PlaylistId = PlaylistId;
            UsuarioCadastroId = UsuarioToken.CalvetroClubId;
            DataCadastro = DateTime.Now;
        }

        public int Id { get; set; }
        public int? EmpresaId { get; set; }
        public int MidiaId { get; set; }
        public int? MidiaProximaId { get; set; }
        public int PlaylistId { get; set; }
        public int UsuarioCadastroId { get; set; }

        public virtual Playlist Playlist { get; set; }
        public virtual Midia Midia { get; set; }
        public virtual Midia MidiaProxima { get; set; }
        public virtual Usuario UsuarioCadastro { get; set; }
        public DateTime DataCadastro { get; set; }
    }
}
