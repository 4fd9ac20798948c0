using System;

namespace WELDEREX.SIOT.Client
{
    /// <summary>
    /// Identity and licence state reported by the gateway. AuthTime is only meaningful when
    /// AuthPermanent is false, and AuthValue caps the number of signal points the licence covers.
    /// </summary>
    public class SiotInfo
    {
        /// <summary>
        /// 设备序列号
        /// </summary>
        public string SN { get; set; }

        /// <summary>
        /// 设备IP
        /// </summary>
        public string IP { get; set; }

        /// <summary>
        /// 软件版本
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// 是否永久授权
        /// </summary>
        public bool AuthPermanent { get; set; }

        /// <summary>
        /// 授权截止日期
        /// </summary>
        public DateTime AuthTime { get; set; }

        /// <summary>
        /// 授权信号点数
        /// </summary>
        public ulong AuthValue { get; set; }
    }
}
