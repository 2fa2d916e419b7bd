/*
 * Pairs an integer id with an eSpotterMetrica value, both set through its only constructor.
 */
using Calvetro.Club.Domain.Enums;

namespace Calvetro.Club.Domain.DTO;

public class IdMetricaDTO
{
    public int Id { get; set; }
    public eSpotterMetrica Metrica { get; set; }

    public IdMetricaDTO(int Id, eSpotterMetrica Metrica)
    {
        this.Id = Id;
        this.Metrica = Metrica;
    }
}
