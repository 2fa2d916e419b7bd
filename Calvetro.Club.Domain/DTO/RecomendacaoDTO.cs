/*
 * A recommendation block for one Spotter metric. The constructor picks a fixed Portuguese title
 * and description from the metric, and Midias holds the suggested content.
 */
using Calvetro.Club.Domain.Enums;

namespace Calvetro.Club.Domain.DTO
{
    public class RecomendacaoDTO : CalvetroDTO
    {
        public eSpotterMetrica Metrica { get; set; }
        public string Titulo { get; set; }
        public string Descricao { get; set; }
        public IEnumerable<MidiaDTO> Midias { get; set; }

        public RecomendacaoDTO(eSpotterMetrica Metrica)
        {
            this.Metrica = Metrica;

            // Titles and descriptions depend only on Metrica; nothing from the user's own data
            // goes into them.
            switch (Metrica)
            {
                case eSpotterMetrica.TempoLigacao:
                    Titulo = "Aumentar o seu tempo de ligação";
                    Descricao = "Essa semana você apresentou uma queda no seu tempo de ligação. Separamos alguns conteúdos que vão te ajudar a recuperar essa métrica.";
                    break;
                case eSpotterMetrica.QuantidadeLigacao:
                    Titulo = "Aumentar a sua quantidade de ligação";
                    Descricao = "Essa semana você apresentou uma queda na sua quantidade de ligação. Separamos alguns conteúdos que vão te ajudar a recuperar essa métrica.";
                    break;
                case eSpotterMetrica.AtividadesConcluidas:
                    Titulo = "Aumentar as suas atividades";
                    Descricao = "Essa semana você apresentou uma queda nas suas atividades. Separamos alguns conteúdos que vão te ajudar a recuperar essa métrica.";
                    break;
                // LeadsCadastrados and any unlisted value reach this empty branch, leaving Titulo
                // and Descricao null.
                case eSpotterMetrica.LeadsCadastrados:
                default:
                    break;
            }
        }
    }
}
