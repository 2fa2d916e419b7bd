/*
 * Progress state with one value, Concluida, which is also the default 0.
 */
namespace Calvetro.Club.Domain.Enums
{
    public enum eSituacaoProgresso
    {
        Concluida
    }
}
