/*
 * A company-scoped category that groups courses and media. The DTO constructor takes only the name
 * from the request; company and author come from the caller's token, and the row starts active
 * with the local creation time.
 */
using Calvetro.Club.Domain.DTO;
using Calvetro.Club.Domain.Enums;

namespace Calvetro.Club.Domain.Classes
{
    public class Categoria
    {
        public Categoria() { }

        public Categoria(IdNomeDTO entidade, TokenDTO UsuarioToken)
        {
            Nome = entidade.Nome;
            EmpresaId = UsuarioToken.EmpresaClienteId;
            UsuarioCadastroId = UsuarioToken.CalvetroClubId;
            DataCadastro = DateTime.Now;
            // The property initializer also defaults to Ativo, so rows built with the empty
            // constructor start active too.
            SituacaoRegistro = eSituacaoRegistro.Ativo;
        }

        public int Id { get; set; }
        public string Nome { get; set; }
        public int? EmpresaId { get; set; }
        public int? UsuarioCadastroId { get; set; }
        public int? UsuarioAtualizacaoId { get; set; }
        public virtual Usuario UsuarioCadastro { get; set; }
        public virtual Usuario UsuarioAtualizacao { get; set; }
        public virtual ICollection<Midia> Midia { get; set; }
        public virtual ICollection<Curso> Curso { get; set; }
        public DateTime DataCadastro { get; set; }
        public DateTime? DataAtualizacao { get; set; }
        public eSituacaoRegistro SituacaoRegistro { get; set; } = eSituacaoRegistro.Ativo;
    }
}
