/*
 * A ClickMeeting attendee in snake_case fields: id, login, email, and the times they joined and
 * left.
 */
namespace Calvetro.Club.Domain.DTO.ClickMeeting
{
    public class AttendeeDTO
    {
        public int id { get; set; }

        public string login { get; set; }

        public string email { get; set; }

        public DateTime start_date { get; set; }

        public DateTime end_date { get; set; }
    }
}
