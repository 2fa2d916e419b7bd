/*
 * Extends the id-name base with optional description, subtitle and URL text, reused by CursoDTO.
 */
using Calvetro.Club.Domain.Enums;

namespace Calvetro.Club.Domain.DTO;

public class BlocoMidiaDTO : IdNomeDTO
{    
    public string? Descricao { get; set; }
    public string? SubTitulo { get; set; }
    public string? URL { get; set; }
}
