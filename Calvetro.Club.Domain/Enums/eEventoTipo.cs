namespace Calvetro.Club.Domain.Enums
{
    /// <summary>
    /// The kind of list an event card sits in; its int travels in /evento/detalhe/{id}/{tipo}.
    /// </summary>
    public enum eEventoTipo
    {
        Futuro,
        Passado,
        Recurso
    }
}
