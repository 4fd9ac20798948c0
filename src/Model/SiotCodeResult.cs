namespace WELDEREX.SIOT.Client.Model;

/// <summary>
/// 结果枚举
/// </summary>
public enum SiotCodeResult : sbyte
{
  /// <summary>
  /// 未知
  /// </summary>
  None = -1,

  /// <summary>
  /// 成功
  /// </summary>
  Succeed = 0,

  /// <summary>
  /// 失败
  /// </summary>
  Fail = 1,

  /// <summary>
  /// 异常
  /// </summary>
  Exception = 2
}
