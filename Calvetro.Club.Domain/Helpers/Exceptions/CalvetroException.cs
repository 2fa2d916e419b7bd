/*
 * Base application exception, built from a message alone or from an inner exception with an
 * optional message.
 */
using System;

namespace Calvetro.Club.Domain.Helpers.Exceptions;

public class CalvetroException : Exception
{
    public CalvetroException(Exception innerException, string? pMessage = null) : base(pMessage, innerException)
    {

    }

    public CalvetroException(string pMessage) : base(pMessage)
    {

    }
}
