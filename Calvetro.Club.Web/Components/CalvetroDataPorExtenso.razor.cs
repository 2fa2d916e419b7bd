/*
 * Splits the media date into display parts using pt-BR names: a two-digit day, the month name, the
 * weekday name, and the hour and minute as numbers. The parts are computed once, during
 * initialization.
 */
using Calvetro.Club.Domain.DTO;
using Microsoft.AspNetCore.Components;
using System.Globalization;

namespace Calvetro.Club.Web.Components
{
    public partial class CalvetroDataPorExtenso: ComponentBase
    {
        [Parameter]
        public MidiaDTO midia { get; set; }

        private string dia;
        private string mes;
        private string diaSemana;
        private int hora;
        private int minutos;

        protected async override Task OnInitializedAsync()
        {
            var culture = new CultureInfo("pt-BR");

            // With no date, all fields keep their defaults: the strings stay null and hora and
            // minutos stay 0.
            if (midia.Data != null)
            {
                // "dd" pads to two digits, so the 5th gives "05".
                dia = midia.Data.Value.ToString("dd", culture);
                mes = culture.DateTimeFormat.GetMonthName(midia.Data.Value.Month);
                diaSemana = culture.DateTimeFormat.GetDayName(midia.Data.Value.DayOfWeek);
                hora = midia.Data.Value.Hour;
                minutos = midia.Data.Value.Minute;
            }
        }
    }
}
