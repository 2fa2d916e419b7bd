/*
 * Record state: Ativo is 0 and so the default, Inativo is 1.
 */
namespace Calvetro.Club.Domain.Enums
{
    public enum eSituacaoRegistro
    {
        Ativo,
        Inativo
    }
}
