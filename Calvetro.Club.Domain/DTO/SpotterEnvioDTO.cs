namespace Calvetro.Club.Domain.DTO
{
    /// <summary>
    /// Date range sent to the metrics service, covering all of last month.
    /// </summary>
    public class SpotterEnvioDTO
    {
        public string DataInicial { get; set; }
        public string DataFinal { get; set; }

        public SpotterEnvioDTO()
        {
            // Today's date one month back; the day is forced to 01 below. For example, on
            // 2024-03-15 this gives 2024-2-01 to 2024-3-01.
            var mesPassado = DateTime.Now.AddMonths(-1);

            // Month is not zero-padded.
            DataInicial = $"{mesPassado.Year}-{mesPassado.Month}-01";
            DataFinal = $"{DateTime.Now.Year}-{DateTime.Now.Month}-01";
        }
    }
}
