namespace WELDEREX.SIOT.Client.Model;

/// <summary>
/// 点位数据质量
/// </summary>
public enum SiotTagDataQuality : sbyte
{
  /// <summary>
  /// 未初始化
  /// </summary>
  NotInited = -1,

  /// <summary>
  /// 成功
  /// </summary>
  Good = 0,

  /// <summary>
  /// 点位不存在
  /// </summary>
  NotExist = 1,

  /// <summary>
  /// 格式不匹配
  /// </summary>
  NotFormat = 2,

  /// <summary>
  /// 设备未连接
  /// </summary>
  DeviceDisconnect = 3,

  /// <summary>
  /// 异常
  /// </summary>
  Other = 4
}
