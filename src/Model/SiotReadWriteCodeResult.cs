namespace WELDEREX.SIOT.Client.Model;

/// <summary>
/// 点位读写结果
/// </summary>
public enum SiotReadWriteCodeResult : sbyte
{
  /// <summary>
  /// 未初始化
  /// </summary>
  NotInited = -1,

  /// <summary>
  /// 全部成功
  /// </summary>
  Success = 0,

  /// <summary>
  /// 部分成功
  /// </summary>
  PartSuccess = 1,

  /// <summary>
  /// 全部失败
  /// </summary>
  Fail = 2,

  /// <summary>
  /// 异常
  /// </summary>
  Other = 4
}
