using System.Collections.Generic;

using System.ComponentModel;

namespace WELDEREX.SIOT.Client.Model
{
    /// <summary>
    /// 日志模型
    /// </summary>
    public class SiotLogResponse : CodeResultBase
    {
        /// <summary>
        /// 命令
        /// </summary>
        public string cmd { get; set; }

        /// <summary>
        /// 请求内容
        /// </summary>
        public List<SiotLogModel> logs { get; set; }

        /// <summary>
        /// Message text that accompanies the code.
        /// </summary>
        public string msg { get; set; }
    }


    /// <summary>
    /// 日志模型
    /// </summary>
    public class SiotLogModel
    {
        /// <summary>
        /// 等级
        /// </summary>
        public int level { get; set; }

        /// <summary>
        /// 事件发生时间
        /// </summary>
        public long timestamp { get; set; }

        /// <summary>
        /// 日志模块
        /// </summary>
        [Description("模块")]
        public string module { get; set; }

        /// <summary>
        /// 日志子模块
        /// </summary>
        [Description("子模块")]
        public string subModule { get; set; }

        /// <summary>
        /// 事件消息内容
        /// </summary>
        [Description("内容")]
        public string msg { get; set; }

    }


}
