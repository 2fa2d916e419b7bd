namespace Calvetro.Club.Domain.Enum
{
    /// <summary>
    /// Profile of a member, parsed from the login's perfil text.
    /// </summary>
    public enum eTipoPerfil
    {
        Administrador,
        Gerente,
        Vendedor
    }
}
