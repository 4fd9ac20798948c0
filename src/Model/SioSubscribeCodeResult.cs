namespace WELDEREX.SIOT.Client.Model;

/// <summary>
/// 点位订阅结果枚举
/// </summary>
public enum SioSubscribeCodeResult : sbyte
{
  /// <summary>
  /// 未初始化
  /// </summary>
  NotInited = -1,

  /// <summary>
  /// 成功
  /// </summary>
  Success = 0,

  /// <summary>
  /// 点不存在
  /// </summary>
  NotExist = 1,

  /// <summary>
  /// 重复订阅
  /// </summary>
  Repeat = 2,

  /// <summary>
  /// 出现异常
  /// </summary>
  Exception = 3
}
