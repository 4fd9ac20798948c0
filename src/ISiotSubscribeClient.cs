using WELDEREX.SIOT.Client.Model;

namespace WELDEREX.SIOT.Client;

/// <summary>
/// 点位订阅客户端
/// </summary>
public interface ISiotSubscribeClient
{
  /// <summary>
  /// 点位订阅
  /// </summary>
  /// <param name="url"></param>
  /// <param name="tagNames"></param>
  /// <returns></returns>
  Task<SiotReadWriteResult<IDictionary<string, SioSubscribeCodeResult>>> SubscribeAsync(string url, IEnumerable<string> tagNames);
}
