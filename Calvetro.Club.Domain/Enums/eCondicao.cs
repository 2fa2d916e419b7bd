namespace Calvetro.Club.Domain.Enums
{
    /// <summary>
    /// Condition of a rule's metric parameter; its values come from the stored rule.
    /// </summary>
    public enum eCondicao
    {
    }
}
