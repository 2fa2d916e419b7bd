/*
 * Speaker data on top of IdNomeDTO: photo URL, specialty, description, Linkedin profile and email.
 */
namespace Calvetro.Club.Domain.DTO
{
    public class PalestranteDTO : IdNomeDTO
    {
        public string UrlImagem { get; set; }
        public string Especialidade { get; set; }
        public string Descricao { get; set; }
        public string Linkedin { get; set; }
        public string Email { get; set; }
    }
}
