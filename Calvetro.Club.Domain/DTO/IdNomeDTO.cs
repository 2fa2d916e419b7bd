/*
 * Gives derived transfer types a nullable id, name and record situation; the one-argument
 * constructor sets only the id.
 */
using Calvetro.Club.Domain.Enums;

namespace Calvetro.Club.Domain.DTO;

public class IdNomeDTO : CalvetroDTO
{
    public int? Id { get; set; }
    public string? Nome { get; set; }
    public eSituacaoRegistro? Situacao { get; set; }

    public IdNomeDTO() { }
    public IdNomeDTO(int? Id)
    {
        this.Id = Id;
    }
}
