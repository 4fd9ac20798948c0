using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using System;
using System.Collections.Generic;

namespace WELDEREX.SIOT.Client.Model
{
    /// <summary>
    /// 采集变量配置
    /// </summary>
    public class SiotTagConfig
    {
        /// <summary>
        /// 变量Id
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
        /// 变量地址
        /// </summary>
        [JsonProperty("vAddress")]
        public string Address { get; set; }

        /// <summary>
        /// 变量字节长度，字符串类型有效
        /// </summary>
        [JsonProperty("vStringLength")]
        public string StringLength { get; set; }
        /// <summary>
        /// 缩放
        /// </summary>
        [JsonProperty("vZoom")]
        public string Zoom { get; set; }

        /// <summary>
        /// 小数点位数
        /// </summary>
        [JsonProperty("vDigit")]
        public string Digit { get; set; }

        /// <summary>
        /// 规则
        /// </summary>
        [JsonProperty("vRule")]
        public int Rule { get; set; }

        /// <summary>
        /// 数组Id
        /// </summary>
        [JsonProperty("vArrayId")]
        public Guid ArrayId { get; set; }

        /// <summary>
        /// 数组名称
        /// </summary>
        [JsonProperty("vArrayName")]
        public string ArrayName { get; set; }

        /// <summary>
        /// 所属设备Id
        /// </summary>
        [JsonProperty("pId")]
        public Guid DeviceId { get; set; }

        /// <summary>
        /// 添加时间
        /// </summary>
        [JsonProperty("vAddTime")]
        public long AddTime { get; set; }

        /// <summary>
        /// 是否使用轮循间隔
        /// </summary>
        [JsonProperty("isUseRoundInterval")]
        public bool IsUseRoundInterval { get; set; }

        /// <summary>
        /// 变量Site
        /// </summary>
        [JsonProperty("pSite")]
        public string Site { get; set; }

        /// <summary>
        /// 变量轮循间隔
        /// </summary>
        [JsonProperty("vInterval")]
        public int Interval { get; set; }

        /// <summary>
        /// 变量轮循方式
        /// </summary>
        [JsonProperty("vMode")]
        public int Mode { get; set; }
    }

   

    /// <summary>
    /// 设备配置
    /// </summary>
    public class SiotTagDeviceConfig
    {
        /// <summary>
        /// 设备Id
        /// </summary>
        [JsonProperty("pId")]
        public Guid Id { get; set; }

        /// <summary>
        /// 设备名称
        /// </summary>
        [JsonProperty("pName")]
        public string Name { get; set; }

        /// <summary>
        /// 协议名称
        /// </summary>
        [JsonProperty("proName")]
        public string ProtocolName { get; set; }

        /// <summary>
        /// 设备型号/设备类型
        /// </summary>
        [JsonProperty("pModel")]
        public string Model { get; set; }

        /// <summary>
        /// 设备厂商
        /// </summary>
        [JsonProperty("pSupplier")]
        public string Supplier { get; set; }

        /// <summary>
        /// 心跳使能
        /// </summary>
        [JsonProperty("heartBeatEnable")]
        public int HeartBeatEnable { get; set; }

        /// <summary>
        /// 心跳周期
        /// </summary>
        [JsonProperty("heartBeatPeriod")]
        public int HeartBeatPeriod { get; set; }

        /// <summary>
        /// 心跳变量
        /// </summary>
        [JsonProperty("heartBeatVariable")]
        public string HeartBeatVariable { get; set; }

        /// <summary>
        /// 参数列表
        /// </summary>
        [JsonProperty("params")]
        public JObject Params { get; set; }

        /// <summary>
        /// 设备变量列表
        /// </summary>
        [JsonProperty("variables")]
        public List<SiotTagConfig> Variables { get; set; }
    }

    /// <summary>
    /// 设备配置
    /// </summary>
    public class SiotTagDeviceConnectConfig
    {
        /// <summary>
        /// Connection settings for a device, without any variable list.
        /// </summary>
        [JsonProperty("proName")]
        public string ProtocolName { get; set; }

        /// <summary>
        /// The JSON field is spelled "protocalType", and the property must keep that spelling to
        /// bind.
        /// </summary>
        [JsonProperty("protocalType")]
        public string ProtocolType { get; set; }

        [JsonProperty("pModel")]
        public string Model { get; set; }

        [JsonProperty("pSupplier")]
        public string Supplier { get; set; }

        /// <summary>
        /// Protocol-specific parameters whose shape depends on the protocol.
        /// </summary>
        [JsonProperty("params")]
        public JObject Params { get; set; }
       
    }


    /// <summary>
    /// Carries the device id as a string, unlike the Guid ids used in the configuration models.
    /// </summary>
    public class SiotTagDeviceConnectResult : CodeResultBase
    {
        [JsonProperty("deviceId")]
        public string DeviceId { get; set; }
    }

    /// <summary>
    /// Describes one variable exposed by a device and how it maps to a local variable name.
    /// </summary>
    public class SiotTagDeviceVarInfo
    {
        [JsonProperty("tagName")]
        public string TagName { get; set; }

        [JsonProperty("tagType")]
        public string TagType { get; set; }

        [JsonProperty("tagAddress")]
        public string TagAddress { get; set; }

        /// <summary>
        /// Nullable because a string length only applies to string-typed tags.
        /// </summary>
        [JsonProperty("tagStrLen")]
        public int? TagStrLen { get; set; }

        [JsonProperty("vName")]
        public string VarName { get; set; }
    }

    /// <summary>
    /// Lists the browsable nodes and the variables found on them.
    /// </summary>
    public class SiotTagDeviceVarInfoResult : CodeResultBase
    {
        [JsonProperty("nodes")]
        public List<string> TagNodes { get; set; }

        [JsonProperty("variables")]
        public List<SiotTagDeviceVarInfo> TagInfos { get; set; }
    }

    /// <summary>
    /// 标签诊断
    /// </summary>
    public class SiotTagDiagnosis
    {
        /// <summary>
        /// Names of the devices whose tag addresses are to be checked.
        /// </summary>
        [JsonProperty("devices")]
        public string[] Devices { get; set; }
    }
    /// <summary>
    /// 标签诊断返回结果
    /// </summary>
    public class SiotTagDiagnosisResult : CodeResultBase
    {
        /// <summary>
        /// Results are keyed first by device, then by a second string key, and each entry holds a
        /// list of findings.
        /// </summary>
        [JsonProperty("devices")]
        public Dictionary<string, Dictionary<string, SiotTagDiagnosisInfo[]>> Devices { get; set; }
    }
    /// <summary>
    /// 标签诊断结果
    /// </summary>
    public class SiotTagDiagnosisInfo
    {
        /// <summary>
        /// 错误类型： 0：地址不支持 1：重复地址
        /// </summary>
        [JsonProperty("errorType")]
        public int ErrorType { get; set; }
        /// <summary>
        /// 等级： 0：推荐 1： 注意   2：错误
        /// </summary>
        [JsonProperty("level")]
        public int Level { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
        [JsonProperty("desc")]
        public string Desc { get; set; }
        /// <summary>
        /// 属性： 当 type 为 2 时，redundant等于0时，为冗余地址。  当 type 为 3  时， redundant等于0时，为变量地址。 redundant等于1时，为冗余地址。
        /// </summary>
        [JsonProperty("attribute")]
        public string Attribute { get; set; }
    }

    /// <summary>
    /// 变量值
    /// </summary>
    public class SiotTagValue
    {
        /// <summary>
        /// 写入值
        /// </summary>
        [JsonProperty("data")]
        public string Data { get; set; }
        /// <summary>
        /// 写入品质
        /// </summary>
        [JsonProperty("quality")]
        public SiotTagDataQuality Quality { get; set; }
    }

    /// <summary>
    /// Overall code for the request, plus a code per subscribed entry keyed by name.
    /// </summary>
    public class SubscribeResponseData
    {
        public SiotReadWriteCodeResult Code { get; set; }
        public IDictionary<string, SioSubscribeCodeResult> results { get; set; }
    }



}
