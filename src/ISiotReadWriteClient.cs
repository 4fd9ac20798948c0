using WELDEREX.SIOT.Client.Model;

namespace WELDEREX.SIOT.Client;

/// <summary>
/// 点位读写客户端
/// </summary>
public interface ISiotReadWriteClient
{
  #region 点位读取

  /// <summary>
  /// 读取点位
  /// </summary>
  /// <param name="tag"></param>
  /// <returns></returns>
  Task<SiotReadWriteResult<SiotTagValue>> ReadTagAsync(string tag);

  /// <summary>
  /// 读取点位
  /// </summary>
  /// <param name="tag"></param>
  /// <param name="mode"></param>
  Task<SiotReadWriteResult<SiotTagValue>> ReadTagAsync(string tag, SiotTagReadTagMode mode);

  /// <summary>
  /// 读取点位
  /// </summary>
  /// <param name="tag"></param>
  /// <param name="mode"></param>
  Task<SiotReadWriteResult<SiotTagValue>> ReadTagAsync(string tag, SiotTagReadTagMode mode, Guid traceId);

  /// <summary>
  /// 读取点位
  /// </summary>
  /// <param name="tag"></param>
  /// <param name="mode"></param>
  Task<SiotReadWriteResult<SiotTagValue>> ReadTagAsync(string tag, SiotTagReadTagMode mode, string traceId);

  /// <summary>
  /// 读取点位
  /// </summary>
  /// <param name="tag"></param>
  /// <param name="mode"></param>
  Task<SiotReadWriteResult<SiotTagValue>> ReadTagAsync(string tag, SiotTagReadTagMode mode, Action<string> responseCapture);

  /// <summary>
  /// 读取点位
  /// </summary>
  /// <param name="tag"></param>
  /// <param name="mode"></param>
  Task<SiotReadWriteResult<SiotTagValue>> ReadTagAsync(string tag, SiotTagReadTagMode mode, Guid traceId, Action<string> responseCapture, string sessionId = null);

  /// <summary>
  /// 读取点位
  /// </summary>
  /// <param name="tag"></param>
  /// <param name="mode"></param>
  Task<SiotReadWriteResult<SiotTagValue>> ReadTagAsync(string tag, SiotTagReadTagMode mode, string traceId, Action<string> responseCapture, string sessionId = null);

  #endregion

  #region 点位批量读取

  /// <summary>
  /// 读取点位
  /// </summary>
  /// <param name="tags"></param>
  /// <returns></returns>
  Task<SiotReadWriteResult<IReadOnlyDictionary<string, SiotTagValue>>> ReadTagsAsync(IReadOnlyList<string> tags);

  /// <summary>
  /// 读取点位
  /// </summary>
  /// <param name="tags"></param>
  Task<SiotReadWriteResult<IReadOnlyDictionary<string, SiotTagValue>>> ReadTagsAsync(IReadOnlyList<string> tags, SiotTagReadTagMode mode);

  /// <summary>
  /// 读取点位
  /// </summary>
  /// <param name="tags"></param>
  Task<SiotReadWriteResult<IReadOnlyDictionary<string, SiotTagValue>>> ReadTagsAsync(IReadOnlyList<string> tags, SiotTagReadTagMode mode, Guid traceId);

  /// <summary>
  /// 读取点位
  /// </summary>
  /// <param name="tags"></param>
  Task<SiotReadWriteResult<IReadOnlyDictionary<string, SiotTagValue>>> ReadTagsAsync(IReadOnlyList<string> tags, SiotTagReadTagMode mode, string traceId);

  /// <summary>
  /// 读取点位
  /// </summary>
  /// <param name="tags"></param>
  Task<SiotReadWriteResult<IReadOnlyDictionary<string, SiotTagValue>>> ReadTagsAsync(IReadOnlyList<string> tags, SiotTagReadTagMode mode, Action<string> responseCapture);

  /// <summary>
  /// 读取点位
  /// </summary>
  /// <param name="tags"></param>
  Task<SiotReadWriteResult<IReadOnlyDictionary<string, SiotTagValue>>> ReadTagsAsync(IReadOnlyList<string> tags, SiotTagReadTagMode mode, Guid traceId, Action<string> responseCapture, string sessionId = null);

  /// <summary>
  /// 读取点位
  /// </summary>
  /// <param name="tags"></param>
  Task<SiotReadWriteResult<IReadOnlyDictionary<string, SiotTagValue>>> ReadTagsAsync(IReadOnlyList<string> tags, SiotTagReadTagMode mode, string traceId, Action<string> responseCapture, string sessionId = null);

  #endregion

  #region 点位写入

  /// <summary>
  /// 写入点位
  /// </summary>
  /// <param name="tag"></param>
  /// <param name="value"></param>
  Task<SiotReadWriteResult<SiotTagDataQuality>> WriteTagAsync(string tag, string value);

  /// <summary>
  /// 写入点位
  /// </summary>
  /// <param name="tag"></param>
  /// <param name="value"></param>
  Task<SiotReadWriteResult<SiotTagDataQuality>> WriteTagAsync(string tag, string value, Guid traceId);

  /// <summary>
  /// 写入点位
  /// </summary>
  /// <param name="tag"></param>
  /// <param name="value"></param>
  Task<SiotReadWriteResult<SiotTagDataQuality>> WriteTagAsync(string tag, string value, string traceId);

  /// <summary>
  /// 写入点位
  /// </summary>
  /// <param name="tag"></param>
  /// <param name="value"></param>
  Task<SiotReadWriteResult<SiotTagDataQuality>> WriteTagAsync(string tag, string value, Action<string> responseCapture);

  /// <summary>
  /// 写入点位
  /// </summary>
  /// <param name="tag"></param>
  /// <param name="value"></param>
  Task<SiotReadWriteResult<SiotTagDataQuality>> WriteTagAsync(string tag, string value, Guid traceId, Action<string> responseCapture);

  /// <summary>
  /// 写入点位
  /// </summary>
  /// <param name="tag"></param>
  /// <param name="value"></param>
  Task<SiotReadWriteResult<SiotTagDataQuality>> WriteTagAsync(string tag, string value, string traceId, Action<string> responseCapture);

  #endregion

  #region 点位批量写入

  /// <summary>
  /// 写入点位
  /// </summary>
  /// <param name="tagValues"></param>
  /// <returns></returns>
  Task<SiotReadWriteResult<IReadOnlyDictionary<string, SiotTagDataQuality>>> WriteTagsAsync(IReadOnlyDictionary<string, string> tagValues);

  /// <summary>
  /// 写入点位
  /// </summary>
  /// <param name="tagValues"></param>
  Task<SiotReadWriteResult<IReadOnlyDictionary<string, SiotTagDataQuality>>> WriteTagsAsync(IReadOnlyDictionary<string, string> tagValues, Guid traceId);

  /// <summary>
/// 写入点位
/// </summary>
/// <param name="tagValues"></param>
Task<SiotReadWriteResult<IReadOnlyDictionary<string, SiotTagDataQuality>>> WriteTagsAsync(IReadOnlyDictionary<string, string> tagValues, string traceId);

  /// <summary>
  /// 写入点位
  /// </summary>
  /// <param name="tagValues"></param>
  Task<SiotReadWriteResult<IReadOnlyDictionary<string, SiotTagDataQuality>>> WriteTagsAsync(IReadOnlyDictionary<string, string> tagValues, Action<string> responseCapture);

  /// <summary>
  /// 写入点位
  /// </summary>
  /// <param name="tagValues"></param>
  Task<SiotReadWriteResult<IReadOnlyDictionary<string, SiotTagDataQuality>>> WriteTagsAsync(IReadOnlyDictionary<string, string> tagValues, Guid traceId, Action<string> responseCapture);

  /// <summary>
  /// 写入点位
  /// </summary>
  /// <param name="tagValues"></param>
  Task<SiotReadWriteResult<IReadOnlyDictionary<string, SiotTagDataQuality>>> WriteTagsAsync(IReadOnlyDictionary<string, string> tagValues, string traceId, Action<string> responseCapture);

  #endregion
}
