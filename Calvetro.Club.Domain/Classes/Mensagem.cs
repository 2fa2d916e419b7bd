/*
 * A message posted on a media item; replies are messages that point back to an initial message,
 * and likes and media links hang off each message.
 */
using Calvetro.Club.Domain.Classes.Base;
using Calvetro.Club.Domain.DTO;
using Calvetro.Club.Domain.Enums;
using System.ComponentModel.DataAnnotations.Schema;

namespace Calvetro.Club.Domain.Classes
{
    public class Mensagem : EntidadeBase
    {
        public Mensagem() { }
        public Mensagem(int MidiaId, string Texto, TokenDTO UsuarioToken)
        {
            this.Texto = Texto;
            this.MidiaId = MidiaId;
            UsuarioCadastroId = UsuarioToken.CalvetroClubId;
            DataCadastro = DateTime.Now;
            // New messages start Inativo, unlike courses and categories, which start Ativo.
            SituacaoRegistro = eSituacaoRegistro.Inativo;
        }

        [Column(TypeName = "varchar(MAX)")]
        public string Texto { get; set; }
        public int? MidiaId { get; set; }
        /// <summary>
        /// Null for a top-level message; set on a reply to point at the initial message.
        /// </summary>
        public int? MensagemInicialId { get; set; }

        public virtual Mensagem MensagemInicial { get; set; }
        public virtual Midia Midia { get; set; }
        public virtual ICollection<Mensagem> MensagemResposta { get; set; }
        public virtual ICollection<MensagemLike> MensagemLike { get; set; }
        public virtual ICollection<MensagemMidia> MensagemMidia { get; set; }
    }
}
