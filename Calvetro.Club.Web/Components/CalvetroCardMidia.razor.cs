/*
 * Card for one media item, taking a MidiaDTO and an event type; its two private handlers write a
 * new enrollment count and the enrollment flag directly into the given midia object.
 */
using Calvetro.Club.Domain.DTO;
using Calvetro.Club.Domain.Enums;
using Microsoft.AspNetCore.Components;

namespace Calvetro.Club.Web.Components
{
    public partial class CalvetroCardMidia: ComponentBase
    {
        [Parameter]
        public MidiaDTO midia { get; set; }

        [Parameter]
        public eEventoTipo EventoTipo { get; set; }

        private void AtualizarQtdeInscricoes(int inscricoes)
        {
            midia.Inscricoes = inscricoes;
        }

        private void AtualizarInscricao(bool inscrito)
        {
            midia.Inscrito = inscrito;
        }
    }
}
