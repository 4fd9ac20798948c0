using Newtonsoft.Json;

using System;

namespace WELDEREX.SIOT.Client.Model
{
    /// <summary>
    /// 内部变量配置
    /// </summary>
    public class SiotInnerTagConfig
    {
        /// <summary>
        /// 变量标识
        /// </summary>
        [JsonProperty("vId")] 
        public Guid Id { get; set; }
        /// <summary>
        /// 变量名称
        /// </summary>
        [JsonProperty("vName")]
        public string Name { get; set; }
        /// <summary>
        /// 变量描述
        /// </summary>
        [JsonProperty("vDesc")]
        public string Desc { get; set; }
        /// <summary>
        /// 变量数据类型
        /// </summary>
        [JsonProperty("vDataType")]
        public string DataType { get; set; }
        /// <summary>
        /// 读写上限
        /// </summary>
        [JsonProperty("vMax")]
        public string Max { get; set; }
        /// <summary>
        /// 读写下限
        /// </summary>
        [JsonProperty("vMin")]
        public string Min { get; set; }
        /// <summary>
        ///  初始化类型
        /// </summary>
        [JsonProperty("vInitType")]
        public string InitType { get; set; }
        /// <summary>
        /// 数组标识
        /// </summary>
        [JsonProperty("vArrayId")]
        public Guid ArrayId { get; set; }
        /// <summary>
        /// 数组名称
        /// </summary>
        [JsonProperty("vArrayName")]
        public string ArrayName { get; set; }
        /// <summary>
        /// 设置值
        /// </summary>
        [JsonProperty("vSettingValue")]
        public string SettingValue { get; set; }
        /// <summary>
        /// 添加时间
        /// </summary>
        [JsonProperty("vAddTime")]
        public long AddTime { get; set; }
    }
}
