using WELDEREX.SIOT.Client.Model;

using System.Threading.Tasks;

namespace WELDEREX.SIOT.Client
{
    /// <summary>
    /// Service control for the gateway process. Restart returns its own result type, and its
    /// progress is polled separately through RestartStatusAsync. PingAsync returns a plain string
    /// rather than a coded result.
    /// </summary>
    public interface ISiotControlClient
    {
        /// <summary>
        /// 获取信息
        /// </summary>
        /// <returns></returns>
        Task<SiotInfo> GetInfoAsync();

        /// <summary>
        /// 测试
        /// </summary>
        /// <returns></returns>
        Task<string> PingAsync();

        /// <summary>
        /// 授权
        /// </summary>
        /// <param name="license"></param>
        /// <returns></returns>
        Task<SiotCodeResult> AuthorizeAsync(string license);

        /// <summary>
        /// 重启
        /// </summary>
        /// <returns></returns>
        Task<SiotRestartCodeResult> RestartAsync();

        /// <summary>
        /// 重启状态
        /// </summary>
        /// <returns></returns>
        Task<SiotRestartStatusCodeResult> RestartStatusAsync();

        /// <summary>
        /// 重启变量服务
        /// </summary>
        /// <returns></returns>
        Task<SiotCodeResult> RestartVarServiceAsync();

        /// <summary>
        /// 停止变量服务
        /// </summary>
        /// <returns></returns>
        Task<SiotCodeResult> StopVarServiceAsync();

        /// <summary>
        /// 退出服务
        /// </summary>
        /// <returns></returns>
        Task<SiotCodeResult> ExitAsync();
    }
}
