/*
 * A course that can chain to a following course and links to its category, attachments, tags,
 * segmentations, user progress, access rules and playlists. The DTO constructor maps the request
 * fields and fills company, author, local creation time and active status from the caller's token.
 */
using Calvetro.Club.Domain.Classes.Base;
using Calvetro.Club.Domain.DTO;
using Calvetro.Club.Domain.Enums;
using System.ComponentModel.DataAnnotations.Schema;

namespace Calvetro.Club.Domain.Classes
{
    public class Curso : EntidadeBase
    {
        public Curso() { }

        public Curso(CursoDTO curso, TokenDTO UsuarioToken)
        {
            Nome = curso.Nome;
            SubTitulo = curso.SubTitulo;
            // Reads Categoria.Id.Value, so a request with no category, or a category without an
            // id, throws here.
            CategoriaId = curso.Categoria.Id.Value;
            Descricao = curso.Descricao;
            UrlImagem = curso.URL;
            EmpresaId = UsuarioToken.EmpresaClienteId;
            UsuarioCadastroId = UsuarioToken.CalvetroClubId;
            DataCadastro = DateTime.Now;
            SituacaoRegistro = eSituacaoRegistro.Ativo;
        }

        public string Nome { get; set; }

        /// <summary>
        /// Stores Descricao as varchar(MAX) instead of the provider's default string column type.
        /// </summary>
        [Column(TypeName = "varchar(MAX)")]
        public string Descricao { get; set; }

        public string SubTitulo { get; set; }

        public string UrlImagem { get; set; }

        /// <summary>
        /// Id da Categoria
        /// </summary>
        public int CategoriaId { get; set; }

        /// <summary>
        /// Nullable self-reference to the next course; null means no following course is set.
        /// </summary>
        public int? ProximoCursoId { get; set; }

        public virtual Curso CursoProximo { get; set; }
        public virtual Categoria Categoria { get; set; }
        public virtual ICollection<SegmentacaoRecurso> SegmentacaoRecurso { get; set; }
        public virtual ICollection<Anexo> Anexo { get; set; }
        public virtual ICollection<Curso> CursoAnterior { get; set; }
        public virtual ICollection<TagRecurso> TagRecurso { get; set; }
        public virtual ICollection<UsuarioCurso> UsuarioCurso { get; set; }
        public virtual ICollection<AcessoRecurso> AcessoRecurso { get; set; }
        public virtual ICollection<Playlist> Playlist { get; set; }
    }
}
