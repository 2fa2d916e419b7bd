/*
 * Extends the media-block fields with category, tags, playlists, user, progress and record
 * situation. Acessos holds eTipoPerfil values, the same type AcessoHelper.Validar matches a
 * profile against.
 */
using Calvetro.Club.Domain.Enum;
using Calvetro.Club.Domain.Enums;
using System.Collections.Generic;

namespace Calvetro.Club.Domain.DTO;

public class CursoDTO : BlocoMidiaDTO
{
    public IdNomeDTO? Categoria { get; set; }
    public IEnumerable<TagDTO>? Tags { get; set; }
    public IEnumerable<PlaylistDTO>? Playlists { get; set; }
    public IdNomeDTO? Usuario { get; set; }
    public eSituacaoProgresso? Progresso { get; set; }
    public eSituacaoRegistro? SituacaoRegistro { get; set; }
    public IEnumerable<eTipoPerfil>? Acessos { get; set; }
}
