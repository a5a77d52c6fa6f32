/*
 * Thin static wrappers over Json.NET's JsonConvert that turn a JSON string into T and any object
 * back into JSON.
 */
using Newtonsoft.Json;

namespace JsonUtil
{
    /// <summary>
    /// Json 读写（字段和顶层数组都可以）
    /// </summary>
    public static class JsonHelper
    {
        public static T ToObject<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        public static string ToJson(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }
    }
}
