/*
 * Converts any object to JSON text through Newtonsoft.Json with one shared settings object, so
 * every date is written as yyyy-MM-dd HH:mm:ss; null gives an empty string instead.
 */
using Newtonsoft.Json;

namespace BELVIDEX.RENVETRO.Common
{
    /// <summary>
    /// JSON 序列化:DataTable 为行对象的数组(键为列名),列表为数组,对象为其公有属性
    /// </summary>
    public static class JsonHelper
    {
        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings { DateFormatString = "yyyy-MM-dd HH:mm:ss" };

        /// <summary>对象的 JSON 文本;null 为空串(处理程序据此输出 [])</summary>
        public static string ToJson(object obj)
        {
            return obj == null ? string.Empty : JsonConvert.SerializeObject(obj, Settings);
        }
    }
}
