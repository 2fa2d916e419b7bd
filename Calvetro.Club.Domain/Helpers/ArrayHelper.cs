/*
 * Reports whether a collection is non-null and holds at least one element, with overloads for
 * arrays, lists and any sequence.
 */
using System.Collections.Generic;
using System.Linq;

namespace Calvetro.Club.Domain.Helpers;

public static class ArrayHelper
{
    public static bool PossuiConteudo(int[]? array) => Validacao(array);

    public static bool PossuiConteudo<T>(T[]? array) => Validacao(array);

    /// <summary>
    /// Any() enumerates a lazy sequence up to its first element, so a deferred query starts running
    /// here.
    /// </summary>
    public static bool PossuiConteudo<T>(IEnumerable<T>? array)
    {
        if (array is not null && array.Any())
            return true;
        return false;
    }

    public static bool PossuiConteudo<T>(List<T>? array)
    {
        if (array is not null && array.Any())
            return true;
        return false;
    }

    static bool Validacao<T>(T[]? array)
    {
        if (array is not null && array.Any())
            return true;
        return false;
    }
}
