/*
 * Base shape for server replies: a return code read from JSON key "code" and an identifier from
 * "traceId".
 */
using Newtonsoft.Json;

namespace WELDEREX.SIOT.Client.Model
{
    public class CodeResultBase
    {
        /// <summary>
        /// 返回码
        /// </summary>
        [JsonProperty("code")]
        public SiotCodeResult Code { get; set; }
        /// <summary>
        /// 唯一识别码
        /// </summary>
        [JsonProperty("traceId")]
        public string TraceId { get; set; }
    }
}
