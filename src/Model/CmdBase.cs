using Newtonsoft.Json;


namespace WELDEREX.SIOT.Client.Model
{
    /// <summary>
    /// 命令基类
    /// </summary>
    public class CmdBase
    {
        /// <summary>
        /// 命令
        /// </summary>
        [JsonProperty("cmd")]
        public string Cmd { get; set; }
    }


}
