/*
 * Builds a colored seat-availability line for a future event that has a capacity.
 * OnParametersSetAsync turns the two counts into a fill percentage. At render time
 * BuscarTextoParticipantes and BuscarClasses both read that percentage together with the raw
 * counts, so the text and its color class come from the same three cases: full, under 50 percent,
 * and 50 percent or above.
 */
using MatBlazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Calvetro.Club.Domain.Enums;

namespace Calvetro.Club.Web.Components
{
    /// <summary>
    /// Shows seat availability, only for upcoming events that have a capacity set.
    /// </summary>
    public class CalvetroLabelParticipantes : ComponentBase
    {
        [Parameter]
        public int? Inscritos { get; set; }

        [Parameter]
        public int? Capacidade { get; set; }

        [Parameter]
        public eEventoTipo EventoTipo { get; set; }

        /// <summary>
        /// Percentage of seats taken, recomputed whenever the counts are handed in.
        /// </summary>
        public double porcentagem = 0;

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            if (EventoTipo == eEventoTipo.Futuro)
            {
                if (Capacidade != null)
                {
                    __builder.OpenComponent<MatSubtitle2>(0);
                    __builder.AddAttribute(1, "class", BuscarClasses());
                    __builder.AddAttribute(2, "ChildContent", (RenderFragment)(__builder2 => {
                        __builder2.OpenComponent<MatIcon>(3);
                        __builder2.AddAttribute(4, "Icon", "person");
                        __builder2.CloseComponent();
                        __builder2.AddContent(5, " ");
                        __builder2.AddContent(6, BuscarTextoParticipantes());
                    }
                    ));
                    __builder.CloseComponent();
                }
            }

            __builder.AddMarkupContent(7, "<style>\n    .button-evento {\n        border-radius: 0;\n    }\n\n    .capacidade-disponivel {\n        color: #457AB7;\n    }\n\n    .capacidade-cheio {\n        color: red;\n    }\n\n    .capacidade-restante {\n        color: rgba(245, 132, 94, 1);    \n    }\n\n    .div-participantes {\n        display: flex;\n        align-items: center;\n        margin-bottom: 0;\n        font-weight: 300;\n    }\n</style>");
        }

        protected override async Task OnParametersSetAsync()
        {
            if (Inscritos.HasValue && Capacidade.HasValue)
            {
                // Example: 30 signed up of 40 seats gives 30 / 40 * 100 = 75. When either count is
                // null, the field keeps whatever value it already had.
                porcentagem = (double)Inscritos / (double)Capacidade * 100;
            }
        }

        private string BuscarClasses()
        {
            // The class choice reuses the generated text, and a "Restando" prefix is what selects
            // the orange remaining-seats style.
            bool restando = BuscarTextoParticipantes().Contains("Restando");
            if (porcentagem < 50)
            {
                // Below 50 percent the color only tells open from full, with a null Inscritos
                // counted as zero. For example, Capacidade 0 with no sign-ups gives
                // capacidade-cheio.
                return $"icon-person {(Capacidade > Inscritos.GetValueOrDefault() ? "capacidade-disponivel div-participantes" : "capacidade-cheio div-participantes")}";
            }
            // At 50 percent or more, 30 of 40 yields "Restando 10 vagas" and capacidade-restante,
            // while 40 of 40 yields the full text and capacidade-cheio.
            return $"icon-person {(restando ? "capacidade-restante div-participantes" : "capacidade-cheio div-participantes")}";
        }

        /// <summary>
        /// Requires Capacidade; a null Inscritos counts as no one signed up.
        /// </summary>
        private string BuscarTextoParticipantes()
        {
            // The full check runs first, so 40 of 40 reads "Todas as vagas ocupadas" rather than
            // "Restando 0 vagas".
            if (Inscritos.GetValueOrDefault() == Capacidade.Value)
            {
                return "Todas as vagas ocupadas";
            }

            if (porcentagem < 50)
            {
                return $"Limite {Capacidade} {(Capacidade == 1 ? "participante" : "participantes")}";
            }

            int restantes = (int)Capacidade - (int)Inscritos;

            return $"Restando {restantes} {(restantes == 1 ? "vaga" : "vagas")}";
        }
    }
}
