using Newtonsoft.Json;

/// <summary>
/// JSON helpers over Newtonsoft.Json.
/// </summary>
public static class BTJsonUtil
{
    public static T DeserializeAs<T>(string json)
    {
        return JsonConvert.DeserializeObject<T>(json);
    }
}
