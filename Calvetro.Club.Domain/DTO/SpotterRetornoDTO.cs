/*
 * A dated integer value, one point of a Spotter result.
 */
namespace Calvetro.Club.Domain.DTO
{
    public class SpotterRetornoDTO
    {
        public DateTime Data { get; set; }
        public int Valor { get; set; }
    }
}
