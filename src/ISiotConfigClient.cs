using Newtonsoft.Json.Linq;

using WELDEREX.SIOT.Client.Model;

using System.Threading.Tasks;
using System.Collections.Generic;

namespace WELDEREX.SIOT.Client
{
    /// <summary>
    /// Configuration side of the gateway client. Calls report failure through the returned code
    /// rather than by throwing, so callers must check the code before using any content. Write and
    /// read methods take and return the same model types, so a read list can be edited and written
    /// back.
    /// </summary>
    public interface ISiotConfigClient
    {
        /// <summary>
        /// 读取标签诊断
        /// </summary>
        /// <param name="addressCheck"></param>
        /// <returns></returns>
        Task<SiotTagDiagnosisResult> ReadTagDiagnosis(SiotTagDiagnosis addressCheck);

        /// <summary>
        /// 写入采集变量配置
        /// </summary>
        /// <param name="config"></param>
        /// <returns></returns>
        Task<SiotCodeResult> WriteTagConfigAsync(IReadOnlyList<SiotTagDeviceConfig> config);

        /// <summary>
        /// 读取采集变量配置
        /// </summary>
        /// <returns></returns>
        Task<SiotContentResult<IReadOnlyList<SiotTagDeviceConfig>>> ReadTagConfigAsync();

        /// <summary>
        /// 写入内部变量配置
        /// </summary>
        /// <param name="config"></param>
        /// <returns></returns>
        Task<SiotCodeResult> WriteInnerTagConfigAsync(IReadOnlyList<SiotInnerTagConfig> config);

        /// <summary>
        /// 读取内部变量配置
        /// </summary>
        /// <returns></returns>
        Task<SiotContentResult<IReadOnlyList<SiotInnerTagConfig>>> ReadInnerTagConfigAsync();

        /// <summary>
        /// 查询设备协议资料
        /// </summary>
        /// <returns></returns>
        Task<SiotContentResult<IReadOnlyList<SiotProtocalFile>>> QueryProtocolsAsync();

        /// <summary>
        /// 读取行业协议配置
        /// </summary>
        /// <returns></returns>
        Task<SiotContentResult<JObject>> ReadProtocolConfigAsync();

        /// <summary>
        /// 写入云端配置
        /// </summary>
        /// <param name="config"></param>
        Task<SiotCodeResult> WriteRemoteConfigAsync(SiotRemoteConfig config);

        /// <summary>
        /// 写入云端配置-扩展配置返回提供节点Id
        /// </summary>
        /// <param name="config"></param>
        /// <returns></returns>
        Task<SiotContentResult<string>> WriteRemoteConfigExtendAsync(SiotRemoteConfig config);

        /// <summary>
        /// 读取云端配置
        /// </summary>
        /// <returns></returns>
        Task<SiotContentResult<SiotRemoteConfig>> GetRemoteConfig();
    }
}
