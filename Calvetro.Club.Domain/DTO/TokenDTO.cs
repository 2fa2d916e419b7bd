/*
 * The caller's identity from the token: user and company ids, name, email, language, time zone,
 * profile and claims. Entity constructors in this domain read EmpresaClienteId and CalvetroClubId
 * from it.
 */
using Calvetro.Club.Domain.Classes;
using Calvetro.Club.Domain.Enum;
using Calvetro.Club.Domain.Helpers;

namespace Calvetro.Club.Domain.DTO
{
    public class TokenDTO : CalvetroDTO
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public string Sobrenome { get; set; }
        public int? EmpresaClienteId { get; set; }
        public string Email { get; set; }
        public string JWT { get; set; }
        public string Idioma { get; set; }
        public int CalvetroClubId { get; set; }
        public string FusoHorario { get; set; }
        public eTipoPerfil Role { get; set; }
        public IEnumerable<ClaimDTO> Claims { get; set; }

        public IdNomeDTO Empresa { get; set; }

        public TokenDTO() { }

        /// <summary>
        /// CalvetroClubId, Sobrenome and FusoHorario are left unset here.
        /// </summary>
        public TokenDTO(int Id, int EmpresaClienteId, string nome, string email, string perfil)
        {
            // Because CalvetroClubId stays 0 here, an entity built with this token records
            // UsuarioCadastroId 0.
            this.Id = Id;            
            this.EmpresaClienteId = EmpresaClienteId;

            Nome = nome;
            Email = email;
            // The profile text is turned into an eTipoPerfil value by BuscaEnumPorTexto.
            Role = perfil.BuscaEnumPorTexto<eTipoPerfil>(true);
        }

    }
}
