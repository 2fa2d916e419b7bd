/*
 * A ClickMeeting id and name_url pair, kept in the service's snake_case naming.
 */
namespace Calvetro.Club.Domain.DTO.ClickMeeting
{
    public class IdNameDTO
    {
        public int id { get; set; }

        public string name_url { get; set; }
    }
}
