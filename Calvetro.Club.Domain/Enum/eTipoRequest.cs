/*
 * Kinds of HTTP request, with a separate case for form-data posts.
 */
namespace Calvetro.Club.Domain.Enum
{
    public enum eTipoRequest
    {
        Get,
        Post,
        PostFormData,
        Delete,
        Patch
    }
}
