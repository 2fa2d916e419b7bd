/*
 * Walks the InnerException chain to the deepest exception and returns its message, or the top
 * message when there is no inner one.
 */
using System;

namespace Calvetro.Club.Domain.Helpers.Exceptions;

public static class ExceptionHelper
{
    public static string GetInnerExceptionMessage(Exception e)
    {
        var message = e.Message;

        while (e.InnerException != null)
        {
            message = e.InnerException.Message;
            e = e.InnerException;
        }

        return message;
    }
}
