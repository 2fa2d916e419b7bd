/*
 * Maps a JSON object with a Key string and a Value string array.
 */
using Newtonsoft.Json;

namespace Calvetro.Club.Domain.DTO;

public class KeyValueDTO
{
    [JsonProperty("Key")]
    public string Key { get; set; }

    [JsonProperty("Value")]
    public string[] Value { get; set; }
}
