using WELDEREX.SIOT.Client.Model;

namespace WELDEREX.SIOT.Client;

/// <summary>
/// 点位查询客户端
/// </summary>
public interface ISiotTagQueryClient
{
  #region 设备操作

  /// <summary>
  /// 打开设备连接
  /// </summary>
  /// <param name="deviceConfig"></param>
  /// <returns></returns>
  Task<SiotTagDeviceConnectResult> OpenDeviceConnectionAsync(SiotTagDeviceConnectConfig deviceConfig);

  /// <summary>
  /// 关闭设备连接
  /// </summary>
  /// <param name="deviceId"></param>
  /// <returns></returns>
  Task<SiotCodeResult> CloseDeviceConnectionAsync(string deviceId);

  #endregion

  #region 点位描述符读取

  /// <summary>
  /// 获取点位描述符
  /// </summary>
  /// <param name="deviceId"></param>
  /// <param name="node"></param>
  /// <param name="tagCondition"></param>
  /// <param name="tagKeyWord"></param>
  /// <param name="tagSkip"></param>
  /// <param name="tagNum"></param>
  Task<SiotTagDeviceVarInfoResult> GetVarInfosAsync(
    string deviceId,
    string node,
    string tagCondition,
    string tagKeyWord,
    int? tagSkip,
    int? tagNum);

  #endregion
}
