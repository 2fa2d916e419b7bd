/*
 * A user as seen in a meeting session, joining platform user data with the join and leave times of
 * a ClickMeeting attendee.
 */
using Calvetro.Club.Domain.DTO.ClickMeeting;

namespace Calvetro.Club.Domain.DTO
{
    public class UsuarioDTO : IdNomeDTO
    {
        public string Email { get; set; }

        public int? EmpresaId { get; set; }

        public int? UsuarioSpotterId { get; set; }

        public DateTime HoraEntrada { get; set; }

        public DateTime HoraSaida { get; set; }

        public bool? Inscrito { get; set; }

        public UsuarioDTO() { }

        public UsuarioDTO(UsuarioDTO usuario, AttendeeDTO attendee)
        {
            // A known user keeps its id, name, email and links; otherwise login and email come
            // from the attendee and Id stays 0.
            if (usuario != null)
            {
                Id = usuario.Id;
                Nome = usuario.Nome;
                Email = usuario.Email;
                UsuarioSpotterId = usuario.UsuarioSpotterId;
                EmpresaId = usuario.EmpresaId;
            }
            else
            {
                Nome = attendee.login;
                Email = attendee.email;
            }

            // attendee is read on both paths, so it must not be null.
            HoraEntrada = attendee.start_date;
            HoraSaida = attendee.end_date;
        }
    }
}
