/*
 * Turns a YouTube watch URL into its embed form, e.g. /watch?v=abc becomes /embed/abc; other, null
 * or empty URLs pass through unchanged.
 */
using System.Linq;
using System.Linq.Expressions;

namespace Calvetro.Club.Domain.Helpers;

public class UrlHelper
{
    public static string AjustarURLYoutube(string url)
    {
        return !string.IsNullOrEmpty(url) && url.Contains("/watch?v=") ? url.Replace("/watch?v=", "/embed/") : url;
    }

}
