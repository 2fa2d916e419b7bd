/*
 * Shows an event date as day, month text and year, and picks a CSS class whose color depends on
 * whether the event is future or past.
 */
using Microsoft.AspNetCore.Components;
using Calvetro.Club.Domain.Enums;
using Calvetro.Club.Domain.Helpers;

namespace Calvetro.Club.Web.Components
{
    public partial class CalvetroEventoData: ComponentBase
    {
        [Parameter]
        public DateTime Data { get; set; }

        [Parameter]
        public eEventoTipo EventoTipo { get; set; }

        string BuscarData()
        {
            // The day is not padded, so the 5th shows as "5"; the month text comes from
            // DateHelper.BuscarMes.
            return $"{Data.Day} {DateHelper.BuscarMes(Data)} {Data.Year}";
        }

        string BuscarClasse()
        {
            // Any event type other than Futuro gets the past-event color class.
            return "demo-mat-card-content mat-layout-grid-cell-span-1 div-data "
                + (this.EventoTipo == eEventoTipo.Futuro ? "color-ev-futuros" : "color-ev-passados");
        }
    }
}
