/*
 * Carries an attachment's URL, type, optional course or media id and file text; the constructors
 * preset the name and, optionally, the media id.
 */
using Calvetro.Club.Domain.Enums;

namespace Calvetro.Club.Domain.DTO
{
    public class AnexoDTO : IdNomeDTO
    {
        public string? URL { get; set; }

        public eAnexoTipo Tipo { get; set; }

        public int? CursoId { get; set; }

        public int? MidiaId { get; set; }

        public string? Arquivo { get; set; }

        public AnexoDTO()
        { }

        public AnexoDTO(string Nome)
        {
            this.Nome = Nome;
        }

        public AnexoDTO(string Nome, int MidiaId)
        {
            this.MidiaId = MidiaId;
            this.Nome = Nome;
        }
    }
}
