/*
 * Describes a metric rule: an eSpotterMetrica, an eCondicao, an eSpotterMedia and an optional
 * decimal Valor; one constructor presets only the metric.
 */
using Calvetro.Club.Domain.Enums;

namespace Calvetro.Club.Domain.DTO;

public class MetricaDTO
{
    public eSpotterMetrica Metrica { get; set; }
    public eCondicao Condicao { get; set; }
    public eSpotterMedia Media { get; set; }
    public decimal? Valor { get; set; }

    public MetricaDTO() { }
    public MetricaDTO(eSpotterMetrica Metrica)
    {
        this.Metrica = Metrica;
    }
}
