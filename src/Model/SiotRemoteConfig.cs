namespace WELDEREX.SIOT.Client.Model
{
    /// <summary>
    /// Cloud upload settings. NodeId can be supplied by the gateway when the extended write call is
    /// used.
    /// </summary>
    public class SiotRemoteConfig
    {
        /// <summary>
        /// 节点标识
        /// </summary>
        public string NodeId { get; set; }
        /// <summary>
        /// 节点名称
        /// </summary>
        public string NodeName { get; set; }
        /// <summary>
        /// 服务器地址
        /// </summary>
        public string Server { get; set; }
        /// <summary>
        /// 校验码
        /// </summary>
        public string VerifyCode { get; set; }
        /// <summary>
        /// 使用加密
        /// </summary>
        public bool UseEncry { get; set; }
        /// <summary>
        /// 使用压缩
        /// </summary>
        public bool UseCompress { get; set; }
        /// <summary>
        /// 启用云端
        /// </summary>
        public bool IsEnabled { get; set; }
        /// <summary>
        /// Selects the network interface used for the cloud connection.
        /// </summary>
        public string NetworkCard { get; set; }
    }
}
