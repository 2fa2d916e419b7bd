/*
 * A media resource, typed by Tipo, grouped by category, chainable to a next media item, and linked
 * to attachments, messages, enrollments, playlists, tags, speakers and access rules. The DTO
 * constructor maps the request fields, passes both video URLs through UrlHelper.AjustarURLYoutube,
 * and fills company, author and local creation time from the caller's token. Guid and PlaylistId
 * travel on the entity but are not mapped to columns.
 */
using Calvetro.Club.Domain.Classes.Base;
using Calvetro.Club.Domain.DTO;
using Calvetro.Club.Domain.Enums;
using Calvetro.Club.Domain.Helpers;
using System.ComponentModel.DataAnnotations.Schema;

namespace Calvetro.Club.Domain.Classes
{
    public class Midia : EntidadeBase
    {
        public Midia() { }

        public Midia(MidiaDTO midia, TokenDTO UsuarioToken)
        {
            // A missing Guid becomes Guid.Empty because the property is non-nullable.
            Guid = midia.Guid ?? System.Guid.Empty;
            Nome = midia.Nome;
            SubTitulo = midia.SubTitulo;
            Descricao = midia.Descricao;
            // Categoria.Id.Value here and Tipo.Value below throw if the request leaves the
            // category id or the type null.
            CategoriaId = midia.Categoria.Id.Value;
            MidiaProximaId = midia.ProximaId;
            Capacidade = midia.Capacidade;
            Url = UrlHelper.AjustarURLYoutube(midia.URL);
            UrlDivulgacao = UrlHelper.AjustarURLYoutube(midia.URLDivulgacao);
            UrlImagem = midia.URLImagem;
            UrlGoogleAgenda = midia.URLGoogleAgenda;
            Tipo = midia.Tipo.Value;
            Data = midia.Data;
            PlaylistId = midia.PlaylistId;
            EmpresaId = UsuarioToken.EmpresaClienteId;
            UsuarioCadastroId = UsuarioToken.CalvetroClubId;
            DataCadastro = DateTime.Now;
        }

        public string Nome { get; set; }
        public string SubTitulo { get; set; }
        public int CategoriaId { get; set; }

        [Column(TypeName = "varchar(MAX)")]
        public string Descricao { get; set; }
        /// <summary>
        /// Nullable link to the following media item, filled from the request's ProximaId; null
        /// means no next item is set.
        /// </summary>
        public int? MidiaProximaId { get; set; }

        public int? Capacidade { get; set; }
        public string Url { get; set; }
        public string UrlDivulgacao { get; set; }
        public string UrlImagem { get; set; }
        public eTipoRecurso Tipo { get; set; }
        public string UrlGoogleAgenda { get; set; }
        public DateTime? Data { get; set; }

        /// <summary>
        /// Not stored on the media row; it only carries the request's playlist id alongside the
        /// entity.
        /// </summary>
        [NotMapped]
        public int? PlaylistId { get; set; }

        [NotMapped]
        public Guid Guid { get; set; }

        public virtual Categoria Categoria { get; set; }
        public virtual Midia MidiaProxima { get; set; }
        public virtual ICollection<SegmentacaoRecurso> SegmentacaoRecurso { get; set; }
        public virtual ICollection<Anexo> Anexo { get; set; }
        public virtual ICollection<Mensagem> Mensagem { get; set; }
        public virtual ICollection<MensagemMidia> MensagemMidia { get; set; }
        public virtual ICollection<Midia> MidiaAnterior { get; set; }
        public virtual ICollection<MidiaInscricao> MidiaInscricao { get; set; }
        public virtual ICollection<MidiaPlaylist> MidiaPlaylist { get; set; }
        public virtual ICollection<MidiaPlaylist> MidiaPlaylistProxima { get; set; }
        public virtual ICollection<TagRecurso> TagRecurso { get; set; }
        public virtual ICollection<UsuarioMidia> UsuarioMidia { get; set; }
        public virtual ICollection<PalestranteEvento> PalestranteEvento { get; set; }
        public virtual ICollection<AcessoRecurso> AcessoRecurso { get; set; }
    }
}
