/*
 * Holds one key/value pair as strings, turning integer and integer-array values into text so
 * CalvetroService.MontarUrl can write them as query-string entries.
 */
namespace Calvetro.Club.Web.Classes
{
    public class ChaveValorDTO
    {
        public String Chave { get; set; }
        public String Valor { get; set; }

        public ChaveValorDTO()
        {
        }

        public ChaveValorDTO(string chave, string valor)
        {
            Chave = chave;
            Valor = valor;
        }

        public ChaveValorDTO(string chave, int valor)
        {
            Chave = chave;
            Valor = valor.ToString();
        }

        /// <summary>
        /// Joins with commas and no spaces, so {3, 7} becomes "3,7" and an empty array becomes an
        /// empty string.
        /// </summary>
        public ChaveValorDTO(string chave, int[] valor)
        {
            Chave = chave;
            Valor = string.Join(",", valor);
        }
    }
}
