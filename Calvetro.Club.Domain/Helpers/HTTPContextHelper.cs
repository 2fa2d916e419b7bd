/*
 * Reads one header value from an HttpRequestMessage or a NameValueCollection, returning an empty
 * string when it is absent.
 */
using System.Collections.Specialized;
using System.Linq;
using System.Net.Http;

namespace Calvetro.Club.Domain.Helpers;

public static class HttpContextHelper
{
    public static string GetHeader(HttpRequestMessage request, string key)
    {
        // Only the first value is returned when the header repeats.
        if (request.Headers.TryGetValues(key, out var values))
        {
            return values.FirstOrDefault();
        }
        return string.Empty;
    }

    public static string GetHeader(NameValueCollection headers, string key)
    {
        // Get joins repeated values with commas, so a repeated header comes back as one string.
        if (headers != null && headers.Get(key) != null)
        {
            return headers.Get(key);
        }
        return string.Empty;
    }
}
