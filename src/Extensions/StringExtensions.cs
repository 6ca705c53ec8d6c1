using System.Globalization;

namespace GallaTor.Extensions;

/// <summary>
/// Extensions des chaînes de caractères
/// </summary>
public static class StringExtensions
{
    /// <summary>
    /// Met en forme la chaîne composite <paramref name="format"/> avec la culture invariante
    /// </summary>
    /// <param name="format">Chaîne de format composite</param>
    /// <param name="args">Objets à mettre en forme</param>
    public static string ToFormatInvariant(this string format, params object?[] args)
    {
        return string.Format(CultureInfo.InvariantCulture, format, args);
    }
}
