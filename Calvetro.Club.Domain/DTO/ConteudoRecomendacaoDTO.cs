/*
 * Adds an optional resource type, an optional date and free-text Complemento to the id-name base.
 */
using Calvetro.Club.Domain.Enums;
using System;

namespace Calvetro.Club.Domain.DTO;

public class ConteudoRecomendacaoDTO : IdNomeDTO
{
    public eTipoRecurso? Tipo { get; set; }
    public DateTime? Data { get; set; }
    public string Complemento { get; set; }
}
