/*
 * Wraps Newtonsoft.Json with shared settings that skip reference loops and emit compact output.
 */
using Newtonsoft.Json;

namespace Calvetro.Club.Domain.Helpers;

public static class JsonCalvetro
{
    /// <summary>
    /// Shared by all calls; a reference back to an object already being serialized is skipped
    /// instead of throwing.
    /// </summary>
    static JsonSerializerSettings _jsonSettings = new JsonSerializerSettings
    {
        ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
        Formatting = Formatting.None
    };

    public static string Serialize<T>(T pObj) =>
        JsonConvert.SerializeObject(pObj, _jsonSettings);

    public static string Serialize(object pObj) =>
        JsonConvert.SerializeObject(pObj, _jsonSettings);

    public static T Deserialize<T>(string pJson) =>
        JsonConvert.DeserializeObject<T>(pJson, _jsonSettings);

    /// <summary>
    /// Parses pObj.ToString(), so it suits objects such as a JToken whose text is JSON.
    /// </summary>
    public static T Deserialize<T>(object pObj) =>
        JsonConvert.DeserializeObject<T>(pObj.ToString(), _jsonSettings);

    /// <summary>
    /// Converts between types by writing JSON and reading it back, as Decode does with a token
    /// payload.
    /// </summary>
    public static T SerializeDeserialize<T>(object objetoParaDesserializar) =>
        Deserialize<T>(Serialize(objetoParaDesserializar));

    /// <summary>
    /// Builds a separate settings instance so skipping nulls does not affect other calls.
    /// </summary>
    public static string SerializeNullValueHandlingIgnore<T>(T obj)
    {
        var settings = new JsonSerializerSettings
        {
            ReferenceLoopHandling = _jsonSettings.ReferenceLoopHandling,
            Formatting = _jsonSettings.Formatting,
            NullValueHandling = NullValueHandling.Ignore
        };
        return JsonConvert.SerializeObject(obj, settings);
    }
}
