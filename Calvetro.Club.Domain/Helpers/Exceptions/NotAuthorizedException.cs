/*
 * Authorization failure deriving from CalvetroException, with a default Portuguese message or a
 * custom one.
 */
namespace Calvetro.Club.Domain.Helpers.Exceptions;

public class NotAuthorizedException : CalvetroException
{
    public NotAuthorizedException() : base("Usuário não autorizado")
    {

    }

    public NotAuthorizedException(string pMensagem) : base(pMensagem)
    {

    }
}
