namespace WELDEREX.SIOT.Client.Model;

/// <summary>
/// 请求系统重启结果
/// </summary>
public enum SiotRestartCodeResult : sbyte
{
  /// <summary>
  /// 重启失败
  /// </summary>
  Fail = -1,

  /// <summary>
  /// 重启成功
  /// </summary>
  Succeed = 0,
}
