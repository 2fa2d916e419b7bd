/*
 * Gives every derived entity an integer Id, an optional EmpresaId, the registering user and time,
 * and its record state.
 */
using Calvetro.Club.Domain.Enums;

namespace Calvetro.Club.Domain.Classes.Base
{
    public abstract class EntidadeBase
    {
        public int Id { get; set; }
        public int? EmpresaId { get; set; }
        public int UsuarioCadastroId { get; set; }
        public DateTime DataCadastro { get; set; }
        public eSituacaoRegistro SituacaoRegistro { get; set; }
    }
}
