namespace WELDEREX.SIOT.Client.Model
{
    /// <summary>
    /// Pairs a result code with its content. Content is only meaningful when the code reports
    /// success.
    /// </summary>
    public class CodeContentResult<CodeType, ContentType>
    {
        /// <summary>
        /// 返回码
        /// </summary>
        public CodeType Code { get; set; }
        /// <summary>
        /// 内容
        /// </summary>
        public ContentType Content { get; set; }
    }
    /// <summary>
    /// 读写变量结果
    /// </summary>
    public class SiotReadWriteResult<Type> : CodeContentResult<SiotReadWriteCodeResult, Type>
    {

    }
    /// <summary>
    /// API返回结果
    /// </summary>
    public class SiotContentResult<Type> : CodeContentResult<SiotCodeResult, Type>
    {
    }
    /// <summary>
    /// API返回结果
    /// </summary>
    public class SiotControlResponse
    {
        /// <summary>
        /// 命令
        /// </summary>
        public string cmd { get; set; }

        /// <summary>
        /// 请求内容
        /// </summary>
        public System.Collections.Generic.List<SiotControlModel> control { get; set; }
    }

    /// <summary>
    /// 控制模型
    /// </summary>
    public class SiotControlModel
    {
        /// <summary>
        /// 请求Id
        /// </summary>
        public string requestId { get; set; }
        /// <summary>
        /// 请求方IP地址
        /// </summary>
        public string remoteHost { get; set; }
        /// <summary>
        /// 设备名称，用逗号分隔
        /// </summary>
        public string devices { get; set; }
        /// <summary>
        /// 请求类型
        /// </summary>
        public int requestType { get; set; }
        /// <summary>
        /// 请求变量，用逗号分隔
        /// </summary>
        public string variables { get; set; }
        /// <summary>
        /// 请求发起时间
        /// </summary>
        public long reqTimestamp { get; set; }
        /// <summary>
        /// 请求消息内容
        /// </summary>
        public string reqMsg { get; set; }
        /// <summary>
        /// 解析请求时长
        /// </summary>
        public int parseReqMsgTime { get; set; }
        /// <summary>
        /// 执行请求时长
        /// </summary>
        public int execReqTime { get; set; }
        /// <summary>
        /// 组建响应时长
        /// </summary>
        public int makeResMsgTime { get; set; }
        /// <summary>
        /// 响应消息内容
        /// </summary>
        public string resMsg { get; set; }
        /// <summary>
        /// v2.0新增，请求路径
        /// </summary>
        public string url { get; set; }
        /// <summary>
        /// 响应发起时间
        /// </summary>
        public long resTimestamp { get; set; }
        /// <summary>
        /// 返回结果 0:成功 -1:失败
        /// </summary>
        public int result { get; set; }
    }
}
