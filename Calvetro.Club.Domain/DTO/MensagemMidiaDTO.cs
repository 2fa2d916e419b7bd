/*
 * Flat message record: id, Usuario as plain text, message text and a non-nullable date.
 */
using System;

namespace Calvetro.Club.Domain.DTO;

public class MensagemMidiaDTO
{
    public int Id { get; set; }
    public string? Usuario { get; set; }
    public string? Texto { get; set; }
    public DateTime Data { get; set; }
}
