/*
 * One like by a user on a message. The constructor takes the message id and fills company, author
 * and local creation time from the caller's token.
 */
using Calvetro.Club.Domain.Classes.Base;
using Calvetro.Club.Domain.DTO;

namespace Calvetro.Club.Domain.Classes
{
    public class MensagemLike
    {
        public MensagemLike() { }

        public MensagemLike(int MensagemId, TokenDTO UsuarioToken)
        {
            this.MensagemId = MensagemId;
            EmpresaId = UsuarioToken.EmpresaClienteId;
            // As in the other entities, the author comes from CalvetroClubId, not the token's Id.
            UsuarioCadastroId = UsuarioToken.CalvetroClubId;
            DataCadastro = DateTime.Now;
        }

        public int Id { get; set; }
        public int? EmpresaId { get; set; }
        public int MensagemId { get; set; }
        public int UsuarioCadastroId { get; set; }

        public virtual Mensagem Mensagem { get; set; }
        public virtual Usuario UsuarioCadastro { get; set; }
        public DateTime DataCadastro { get; set; }
    }
}
