/*
 * Reads an enum value's Display attribute name and parses text back into an enum type.
 */
using System;
using System.Linq;
using System.Reflection;
using System.ComponentModel.DataAnnotations;

namespace Calvetro.Club.Domain.Helpers;

public static class EnumExtensions
{
    /// <summary>
    /// Gets the name from the enum's Display attribute
    /// </summary>
    /// <param name="enumValue"></param>
    /// <returns>The display name if set in the Display attribute, otherwise null.</returns>
    public static string? GetDisplayName(this System.Enum enumValue)
    {
        // Returns null when the member has no DisplayAttribute; First() throws for a value with no
        // named member, such as an undefined number.
        return enumValue.GetType()?
                .GetMember(enumValue.ToString())?
                .First()?
                .GetCustomAttribute<DisplayAttribute>()?
                .GetName();
    }

    /// <summary>
    /// Enum.Parse throws ArgumentException for unknown text or a non-enum T, and also accepts
    /// numeric strings.
    /// </summary>
    public static T BuscaEnumPorTexto<T>(this string texto, bool ignoreCase = false)
    {
        return (T)System.Enum.Parse(typeof(T), texto, ignoreCase);
    }
}
