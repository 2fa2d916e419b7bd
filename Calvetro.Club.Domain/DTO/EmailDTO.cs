/*
 * Describes an e-mail as nullable body, recipient list, title, subject and optional send date.
 */
using System;
using System.Collections.Generic;

namespace Calvetro.Club.Domain.DTO;

public class EmailDTO
{  
    public string? Body { get; set; }
    public List<string>? Destinatarios { get; set; }
    public string? Titulo { get; set; }  
    public string? Assunto { get; set; }
    public DateTime? DataEnvio { get; set; }
}
