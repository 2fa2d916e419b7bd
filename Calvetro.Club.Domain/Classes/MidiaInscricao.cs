/*
 * A user's enrollment in a media item. The constructor takes the media id and fills author,
 * company and local creation time from the caller's token.
 */
using Calvetro.Club.Domain.DTO;
namespace Calvetro.Club.Domain.Classes
{
    public class MidiaInscricao
    {
        public MidiaInscricao() { }

        public MidiaInscricao(int MidiaId, TokenDTO UsuarioToken)
        {
            this.MidiaId = MidiaId;
            UsuarioCadastroId = UsuarioToken.CalvetroClubId;
            EmpresaId = UsuarioToken.EmpresaClienteId;
            DataCadastro = DateTime.Now;
        }

        public int Id { get; set; }
        public int? EmpresaId { get; set; }
        public int MidiaId { get; set; }
        /// <summary>
        /// The enrolled user is stored here as the token's CalvetroClubId.
        /// </summary>
        public int UsuarioCadastroId { get; set; }

        public virtual Midia Midia { get; set; }
        public virtual Usuario UsuarioCadastro { get; set; }
        public DateTime DataCadastro { get; set; }
    }
}
