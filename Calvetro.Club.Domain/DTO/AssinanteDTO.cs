/*
 * Holds one optional string Valor, the only data this type carries.
 */
namespace Calvetro.Club.Domain.DTO;

public class AssinanteDTO
{
    public string? Valor { get; set; }
}
