/*
 * Metric kinds numbered 0 to 3: call time and count, activities, leads.
 */
namespace Calvetro.Club.Domain.Enums
{
    public enum eSpotterMetrica
    {
        TempoLigacao,
        QuantidadeLigacao,
        AtividadesConcluidas,
        LeadsCadastrados
    }
}
