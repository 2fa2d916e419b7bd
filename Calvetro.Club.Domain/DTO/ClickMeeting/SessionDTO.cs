/*
 * One ClickMeeting session: id, total and peak visitor counts, start and end times, and its
 * attendees.
 */
namespace Calvetro.Club.Domain.DTO.ClickMeeting
{
    public class SessionDTO
    {
        public int id { get; set; }

        public int total_visitors { get; set; }

        public int max_visitors { get; set; }

        public DateTime start_date { get; set; }

        public DateTime end_date { get; set; }

        public AttendeeDTO[] attendees { get; set; }
    }
}
