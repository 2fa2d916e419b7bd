/*
 * Adds message text, like count, a liked flag and reply count to the id-name base.
 */
namespace Calvetro.Club.Domain.DTO;

public class MensagemDTO : IdNomeDTO
{
    public string? Texto { get; set; }
    public int Likes { get; set; }
    public bool Liked { get; set; }
    public int Respostas { get; set; }
}
