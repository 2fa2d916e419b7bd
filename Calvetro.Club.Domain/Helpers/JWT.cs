/*
 * Builds tokens as base64url header, payload and HMAC-SHA256 signature joined by dots, and checks
 * a token's signature against the built-in key. Decode does not check the signature;
 * ValidateTokenWithCalvetroKey is the signature check.
 */
using Newtonsoft.Json;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Cryptography;
using System.Text;

namespace Calvetro.Club.Domain.Helpers;

public static class JWT
{
    const string SECRET = "YOUR_JWT_SECRET";

    /// <summary>
    /// Whatever alg names, the signature is always computed with HMAC-SHA256 over the encoded
    /// header and payload.
    /// </summary>
    public static string Create(object data, string secret = SECRET, string alg = "HS256")
    {
        var header = "{\"typ\":\"JWT\",\"alg\":\"" + alg + "\" }";
        var payload = JsonConvert.SerializeObject(data);

        var headerBase64 = ConvertToBase64(header);
        var payloadBase64 = ConvertToBase64(payload);
        var signatureBase64 = Sign(Encoding.UTF8.GetBytes(headerBase64 + "." + payloadBase64), secret);

        return headerBase64 + "." + payloadBase64 + "." + signatureBase64;
    }

    public static T? Decode<T>(string token)
    {
        // ReadJwtToken throws on malformed input; the payload claims are then round-tripped
        // through JSON into T.
        var payload = new JwtSecurityTokenHandler().ReadJwtToken(token).Payload;

        return JsonCalvetro.SerializeDeserialize<T>(payload);
    }

    static string Sign(byte[] payload, string secret)
    {
        var key = Encoding.UTF8.GetBytes(secret);

        using (var hmac = new HMACSHA256(key))
        {
            return ConvertToBase64(hmac.ComputeHash(payload));
        }
    }

    /// <summary>
    /// Re-signs the first two segments with the built-in key, so a token created with another
    /// secret fails validation.
    /// </summary>
    static string Sign(string token)
    {
        var split = token.Split('.');
        var payload = Encoding.UTF8.GetBytes(split[0] + "." + split[1]);
        return Sign(payload, SECRET);
    }

    /// <summary>
    /// Requires exactly three dot-separated parts and compares the recomputed signature in constant
    /// time.
    /// </summary>
    public static bool ValidateTokenWithCalvetroKey(string token)
    {
        if (token.Split('.').Length != 3)
            return false;
        var TokenSignatureFromOriginalSignature = Sign(token);
        return CompareSignatures(TokenSignatureFromOriginalSignature, token.Split('.')[2]);
    }

    static bool CompareSignatures(string OriginalSignature, string Signature) =>
        CryptographicOperations.FixedTimeEquals(Encoding.UTF8.GetBytes(OriginalSignature), Encoding.UTF8.GetBytes(Signature));

    static string ConvertToBase64(string str) => ConvertToBase64(Encoding.UTF8.GetBytes(str));

    /// <summary>
    /// Base64url: + and / become - and _ and padding is dropped, e.g. a 32-byte HMAC gives 43
    /// characters.
    /// </summary>
    static string ConvertToBase64(byte[] byt) => System.Convert.ToBase64String(byt).Replace('+', '-').Replace('/', '_').Replace("=", "");
}
