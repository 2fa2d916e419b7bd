namespace Calvetro.Club.Domain.Classes
{
    /// <summary>
    /// Only used here as a navigation property type.
    /// </summary>
    public class PalestranteEvento
    {
    }
}
