/*
 * Pairs two integers; the parameterless constructor presets Funcionalidade to 40 and NivelAcesso
 * to 3.
 */
namespace Calvetro.Club.Domain.DTO
{
    public class ClaimDTO : CalvetroDTO
    {
        public ClaimDTO()
        {
            Funcionalidade = 40;
            NivelAcesso = 3;
        }

        public int Funcionalidade { get; set; }
        public int NivelAcesso { get; set; }
    }
}
