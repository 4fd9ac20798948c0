using WELDEREX.SIOT.Client.Model;

using System.Collections.Generic;
using System.Threading.Tasks;

namespace WELDEREX.SIOT.Client
{
    /// <summary>
    /// Live debugging and monitoring calls. Each method that takes device names returns a
    /// dictionary keyed by device name, so callers look up results per device.
    /// </summary>
    public interface ISiotDebugClient
    {
        /// <summary>
        /// 获取调试变量
        /// </summary>
        /// <param name="devices"></param>
        /// <returns></returns>
        Task<SiotContentResult<Dictionary<string, List<DebugVariables>>>> GetDebugVariables(List<string> devices);

        /// <summary>
        /// 获取设备调试消息
        /// </summary>
        /// <param name="devices"></param>
        /// <returns></returns>
        Task<SiotContentResult<Dictionary<string, List<DebugMessage>>>> GetDebugMessages(List<string> devices);

        /// <summary>
        /// 设置采集服务的连接状态 1: 启用  -1:禁用
        /// </summary>
        /// <param name="devices">设备名称与状态的对应关系</param>
        Task<SiotContentResult<Dictionary<string, int>>> SetDeviceConnect(Dictionary<string, int> devices);

        /// <summary>
        /// 获取设备采集数据
        /// </summary>
        /// <param name="devices"></param>
        Task<SiotContentResult<Dictionary<string, SiotPdu>>> GetDataAcquisition(List<string> devices);

        /// <summary>
        /// 获取安控监控数据
        /// </summary>
        /// <returns></returns>
        Task<SiotContentResult<IReadOnlyList<SiotControlModel>>> GetControlMonitorDatas();

        /// <summary>
        /// 获取信息日志
        /// </summary>
        /// <returns></returns>
        Task<SiotContentResult<IReadOnlyList<SiotLogModel>>> GetInfoLogs();
    }
}
