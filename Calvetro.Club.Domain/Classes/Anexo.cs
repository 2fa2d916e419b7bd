/*
 * An attachment tied to a course or a media item. The DTO constructor copies name, URL, resource
 * links, type and file from the request, takes company and author from the caller's token, and
 * stamps the creation time.
 */
using Calvetro.Club.Domain.DTO;
using Calvetro.Club.Domain.Enums;

namespace Calvetro.Club.Domain.Classes
{
    public class Anexo
    {
        public Anexo() { }

        public Anexo(AnexoDTO anexo, TokenDTO UsuarioToken)
        {
            Nome = anexo.Nome;
            Url = anexo.URL;
            CursoId = anexo.CursoId;
            MidiaId = anexo.MidiaId;
            EmpresaId = UsuarioToken.EmpresaClienteId;
            // The author key is the token's CalvetroClubId, not its Id field.
            UsuarioCadastroId = UsuarioToken.CalvetroClubId;
            // DateTime.Now is server local time, not UTC.
            DataCadastro = DateTime.Now;
            Tipo = anexo.Tipo;
            Arquivo = anexo.Arquivo;
        }

        public int Id { get; set; }
        public string Nome { get; set; }
        public int? EmpresaId { get; set; }
        public string Url { get; set; }
        public int? CursoId { get; set; }
        public int? MidiaId { get; set; }
        public eAnexoTipo Tipo { get; set; }
        public int UsuarioCadastroId { get; set; }

        public virtual Curso Curso { get; set; }
        public virtual Midia Midia { get; set; }
        public virtual Usuario UsuarioCadastro { get; set; }
        public DateTime DataCadastro { get; set; }
        public virtual ICollection<SegmentacaoRecurso> SegmentacaoRecurso { get; set; }
        public string Arquivo { get; set; }
    }
}
