namespace WELDEREX.SIOT.Client.Model;

/// <summary>
/// 请求系统重启状态结果
/// </summary>
public enum SiotRestartStatusCodeResult : sbyte
{
  /// <summary>
  /// 重启失败
  /// </summary>
  Fail = -1,
  /// <summary>
  /// 重启已完成
  /// </summary>
  Completed = 0,
  /// <summary>
  /// 重启处理中
  /// </summary>
  Processing = 1,
}
