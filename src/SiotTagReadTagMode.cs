namespace WELDEREX.SIOT.Client;

/// <summary>
/// 点位读取模式
/// </summary>
public enum SiotTagReadTagMode
{
  /// <summary>
  /// 取缓存数据
  /// </summary>
  Cache = 0,
  /// <summary>
  /// 应用层直接读取（通过PDU方式）
  /// </summary>
  DirectByPdu = 1,
  /// <summary>
  /// 应用层直接读取（分开单个连接方式）
  /// </summary>
  DirectBySingle = 2,
}
