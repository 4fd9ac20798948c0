/*
 * Wraps the gateway's HTTP command set in typed async calls. Each public method names one command,
 * builds its JSON body from its arguments and passes both to CallAsync, which posts to the base
 * address plus the command name and parses the reply. Two helpers give the common reply shapes:
 * CodeAsync for a bare result code and ContentAsync for a payload picked out of the reply by a
 * selector. Most wrappers turn CallAsync's null into their own failure value (Exception, Fail or
 * Other, by result type), while ping and info pass the null on. The many read and write overloads
 * only fill in defaults and end in ReadTagsAsync or WriteTagsAsync. Instances hold just an address
 * and an optional logger and share one static HttpClient.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using WELDEREX.SIOT.Client.Model;

using System.Text;

namespace WELDEREX.SIOT.Client
{
    /// <summary>
    /// Talks to the gateway over HTTP: each call posts its command as JSON to the base address.
    /// Failures never throw; they come back as the call's failure value and go to the logger.
    /// </summary>
    public class SiotClient : ISiotControlClient, ISiotConfigClient, ISiotDebugClient, ISiotReadWriteClient, ISiotSubscribeClient, ISiotTagQueryClient
    {
        /// <summary>
        /// One HttpClient serves every SiotClient instance, with no timeout or headers set here, so
        /// the library's default timeout applies; a timeout surfaces as an exception that CallAsync
        /// catches.
        /// </summary>
        private static readonly HttpClient Http = new HttpClient();
        private readonly string _address;
        private readonly ISiotClientLogger _logger;

        /// <summary>
        /// Creates a client for the gateway at the base address, such as http://host:port/.
        /// </summary>
        public SiotClient(string address, ISiotClientLogger logger = null)
        {
            _address = address;
            // May stay null; every use of it goes through a null-conditional call, so a client
            // without a logger logs nothing.
            _logger = logger;
        }

        /// <summary>
        /// Posts a command and reads the reply as T (plain text for string); default on failure.
        /// </summary>
        private async Task<T> CallAsync<T>(string command, object request, Action<string> responseCapture = null)
        {
            // The try spans serialization, the request, the status check, the capture callback and
            // deserialization, so a failure in any of them becomes a logged error and a default
            // result.
            try
            {
                var body = JsonConvert.SerializeObject(request);
                Trace("{0} request: {1}", command, body);
                using var response = await Http.PostAsync(_address + command, new StringContent(body, Encoding.UTF8, "application/json"));
                // The body is read before the status check so that the trace also shows the text
                // of an error reply.
                var text = await response.Content.ReadAsStringAsync();
                Trace("{0} reply {1}: {2}", command, (int)response.StatusCode, text);
                // A non-success status, such as 404 or 500, throws here and so ends the same way
                // as a lost connection.
                response.EnsureSuccessStatusCode();
                // The capture sees the raw reply only after a success status and before parsing,
                // so it still gets the text when deserialization then fails.
                responseCapture?.Invoke(text);
                // Returning the text unparsed for string is what lets a plain-text reply, such as
                // ping's, through; any other T is parsed as JSON with Newtonsoft.
                return typeof(T) == typeof(string) ? (T)(object)text : JsonConvert.DeserializeObject<T>(text);
            }
            catch (Exception exception)
            {
                _logger?.LogError(exception, "{0} failed: {1}", command, exception.Message);
                // Callers test for this null default and replace it with their own failure value,
                // or hand it on.
                return default;
            }
        }

        private void Trace(string message, params object[] args)
        {
            // The null-conditional makes this a bool?, so the == true comparison also skips
            // tracing when there is no logger, and the arguments are then never formatted.
            if (_logger?.IsEnableTrace == true)
                _logger.LogTrace(message, args);
        }

        /// <summary>
        /// Calls a command whose reply carries a content; a reply without a code counts as Succeed.
        /// </summary>
        private async Task<SiotContentResult<T>> ContentAsync<TReply, T>(string command, object request, Func<TReply, T> content, Func<TReply, SiotCodeResult> code = null) where TReply : class
        {
            // A null reply (any failure in CallAsync) gives Exception with no content, and the
            // content selector is never run on it.
            var reply = await CallAsync<TReply>(command, request);
            if (reply == null)
                return new SiotContentResult<T> { Code = SiotCodeResult.Exception };
            // Without a code selector the result is Succeed whenever a reply parsed; with one, the
            // reply's own code is taken as given. The content is whatever the selector picks, so a
            // missing field yields null content alongside the code.
            return new SiotContentResult<T> { Code = code?.Invoke(reply) ?? SiotCodeResult.Succeed, Content = content(reply) };
        }

        /// <summary>
        /// The reply is read as a CodeResultBase for its code alone; any failure gives Exception.
        /// </summary>
        private async Task<SiotCodeResult> CodeAsync(string command, object request)
            => (await CallAsync<CodeResultBase>(command, request))?.Code ?? SiotCodeResult.Exception;

        #region ISiotControlClient

        /// <summary>
        /// new { } serializes to {}, so commands without arguments still post an empty JSON object.
        /// </summary>
        public Task<SiotInfo> GetInfoAsync() => CallAsync<SiotInfo>("info", new { });

        /// <summary>
        /// T is string, so the reply text is returned unparsed; null means the ping failed.
        /// </summary>
        public Task<string> PingAsync() => CallAsync<string>("ping", new { });

        public Task<SiotCodeResult> AuthorizeAsync(string license) => CodeAsync("authorize", new { license });

        /// <summary>
        /// The reply is read as a loose JObject and only its code field is converted; a failed call
        /// or a reply without code gives Fail.
        /// </summary>
        public async Task<SiotRestartCodeResult> RestartAsync()
            => (await CallAsync<JObject>("restart", new { }))?["code"]?.ToObject<SiotRestartCodeResult>() ?? SiotRestartCodeResult.Fail;

        public async Task<SiotRestartStatusCodeResult> RestartStatusAsync()
            => (await CallAsync<JObject>("restartStatus", new { }))?["code"]?.ToObject<SiotRestartStatusCodeResult>() ?? SiotRestartStatusCodeResult.Fail;

        public Task<SiotCodeResult> RestartVarServiceAsync() => CodeAsync("restartVarService", new { });

        public Task<SiotCodeResult> StopVarServiceAsync() => CodeAsync("stopVarService", new { });

        public Task<SiotCodeResult> ExitAsync() => CodeAsync("exit", new { });

        #endregion

        #region ISiotConfigClient

        /// <summary>
        /// The diagnosis request object is the body itself; a failed call gives a result holding
        /// only the Exception code.
        /// </summary>
        public async Task<SiotTagDiagnosisResult> ReadTagDiagnosis(SiotTagDiagnosis addressCheck)
            => await CallAsync<SiotTagDiagnosisResult>("tagDiagnosis", addressCheck) ?? new SiotTagDiagnosisResult { Code = SiotCodeResult.Exception };

        /// <summary>
        /// The list is posted as the bare JSON array, not wrapped in an object.
        /// </summary>
        public Task<SiotCodeResult> WriteTagConfigAsync(IReadOnlyList<SiotTagDeviceConfig> config) => CodeAsync("writeTagConfig", config);

        /// <summary>
        /// The reply is the bare list, so the selector is the identity and the code is Succeed for
        /// any parsed reply, an empty list included.
        /// </summary>
        public Task<SiotContentResult<IReadOnlyList<SiotTagDeviceConfig>>> ReadTagConfigAsync()
            => ContentAsync<IReadOnlyList<SiotTagDeviceConfig>, IReadOnlyList<SiotTagDeviceConfig>>("readTagConfig", new { }, r => r);

        public Task<SiotCodeResult> WriteInnerTagConfigAsync(IReadOnlyList<SiotInnerTagConfig> config) => CodeAsync("writeInnerTagConfig", config);

        public Task<SiotContentResult<IReadOnlyList<SiotInnerTagConfig>>> ReadInnerTagConfigAsync()
            => ContentAsync<IReadOnlyList<SiotInnerTagConfig>, IReadOnlyList<SiotInnerTagConfig>>("readInnerTagConfig", new { }, r => r);

        public Task<SiotContentResult<IReadOnlyList<SiotProtocalFile>>> QueryProtocolsAsync()
            => ContentAsync<SiotProtocalQuery, IReadOnlyList<SiotProtocalFile>>("queryProtocols", new { }, r => r.files, r => r.Code);

        public Task<SiotContentResult<JObject>> ReadProtocolConfigAsync()
            => ContentAsync<SiotProtocalDetail, JObject>("readProtocolConfig", new { }, r => r.file, r => r.Code);

        public Task<SiotCodeResult> WriteRemoteConfigAsync(SiotRemoteConfig config) => CodeAsync("writeRemoteConfig", config);

        /// <summary>
        /// The reply is parsed as a remote configuration and only its NodeId is kept; with no code
        /// selector, any parsed reply counts as Succeed.
        /// </summary>
        public Task<SiotContentResult<string>> WriteRemoteConfigExtendAsync(SiotRemoteConfig config)
            => ContentAsync<SiotRemoteConfig, string>("writeRemoteConfigExtend", config, r => r.NodeId);

        public Task<SiotContentResult<SiotRemoteConfig>> GetRemoteConfig()
            => ContentAsync<SiotRemoteConfig, SiotRemoteConfig>("readRemoteConfig", new { }, r => r);

        #endregion

        #region ISiotDebugClient

        /// <summary>
        /// The debug commands repeat their name in the body's Cmd field as well as in the path.
        /// </summary>
        public Task<SiotContentResult<Dictionary<string, List<DebugVariables>>>> GetDebugVariables(List<string> devices)
            => ContentAsync<ResponseDebugVariables, Dictionary<string, List<DebugVariables>>>("getDebugVariables", new RequestDebugDatas { Cmd = "getDebugVariables", devices = devices }, r => r.variables, r => r.Code);

        public Task<SiotContentResult<Dictionary<string, List<DebugMessage>>>> GetDebugMessages(List<string> devices)
            => ContentAsync<ResponseDebugMessages, Dictionary<string, List<DebugMessage>>>("getDebugMessages", new RequestDebugDatas { Cmd = "getDebugMessages", devices = devices }, r => r.devices, r => r.Code);

        /// <summary>
        /// No code selector here, nor for data acquisition or control monitor data, so these report
        /// Succeed for any parsed reply.
        /// </summary>
        public Task<SiotContentResult<Dictionary<string, int>>> SetDeviceConnect(Dictionary<string, int> devices)
            => ContentAsync<ResponseDeviceConnect, Dictionary<string, int>>("setDeviceConnect", new RequestDeviceConnect { Cmd = "setDeviceConnect", devices = devices }, r => r.results);

        public Task<SiotContentResult<Dictionary<string, SiotPdu>>> GetDataAcquisition(List<string> devices)
            => ContentAsync<SiotCollectResponse, Dictionary<string, SiotPdu>>("getDataAcquisition", new RequestDebugDatas { Cmd = "getDataAcquisition", devices = devices }, r => r.collect);

        public Task<SiotContentResult<IReadOnlyList<SiotControlModel>>> GetControlMonitorDatas()
            => ContentAsync<SiotControlResponse, IReadOnlyList<SiotControlModel>>("getControlMonitorDatas", new CmdBase { Cmd = "getControlMonitorDatas" }, r => r.control);

        public Task<SiotContentResult<IReadOnlyList<SiotLogModel>>> GetInfoLogs()
            => ContentAsync<SiotLogResponse, IReadOnlyList<SiotLogModel>>("getInfoLogs", new CmdBase { Cmd = "getInfoLogs" }, r => r.logs, r => r.Code);

        #endregion

        #region ISiotReadWriteClient

        /// <summary>
        /// The read overloads fill in defaults step by step (Cache mode, a new Guid as trace id, no
        /// capture, no session) and all end in the batch ReadTagsAsync.
        /// </summary>
        public Task<SiotReadWriteResult<SiotTagValue>> ReadTagAsync(string tag) => ReadTagAsync(tag, SiotTagReadTagMode.Cache);

        public Task<SiotReadWriteResult<SiotTagValue>> ReadTagAsync(string tag, SiotTagReadTagMode mode) => ReadTagAsync(tag, mode, Guid.NewGuid());

        public Task<SiotReadWriteResult<SiotTagValue>> ReadTagAsync(string tag, SiotTagReadTagMode mode, Guid traceId) => ReadTagAsync(tag, mode, traceId.ToString());

        public Task<SiotReadWriteResult<SiotTagValue>> ReadTagAsync(string tag, SiotTagReadTagMode mode, string traceId) => ReadTagAsync(tag, mode, traceId, null);

        public Task<SiotReadWriteResult<SiotTagValue>> ReadTagAsync(string tag, SiotTagReadTagMode mode, Action<string> responseCapture) => ReadTagAsync(tag, mode, Guid.NewGuid(), responseCapture);

        public Task<SiotReadWriteResult<SiotTagValue>> ReadTagAsync(string tag, SiotTagReadTagMode mode, Guid traceId, Action<string> responseCapture, string sessionId = null) => ReadTagAsync(tag, mode, traceId.ToString(), responseCapture, sessionId);

        /// <summary>
        /// A single read is a one-name batch; Single keeps the batch code and takes that name's
        /// entry, or the default value when the content is null or lacks the name, as after a
        /// failed call with code Other.
        /// </summary>
        public async Task<SiotReadWriteResult<SiotTagValue>> ReadTagAsync(string tag, SiotTagReadTagMode mode, string traceId, Action<string> responseCapture, string sessionId = null)
            => Single(await ReadTagsAsync(new[] { tag }, mode, traceId, responseCapture, sessionId), tag);

        public Task<SiotReadWriteResult<IReadOnlyDictionary<string, SiotTagValue>>> ReadTagsAsync(IReadOnlyList<string> tags) => ReadTagsAsync(tags, SiotTagReadTagMode.Cache);

        public Task<SiotReadWriteResult<IReadOnlyDictionary<string, SiotTagValue>>> ReadTagsAsync(IReadOnlyList<string> tags, SiotTagReadTagMode mode) => ReadTagsAsync(tags, mode, Guid.NewGuid());

        public Task<SiotReadWriteResult<IReadOnlyDictionary<string, SiotTagValue>>> ReadTagsAsync(IReadOnlyList<string> tags, SiotTagReadTagMode mode, Guid traceId) => ReadTagsAsync(tags, mode, traceId.ToString());

        public Task<SiotReadWriteResult<IReadOnlyDictionary<string, SiotTagValue>>> ReadTagsAsync(IReadOnlyList<string> tags, SiotTagReadTagMode mode, string traceId) => ReadTagsAsync(tags, mode, traceId, null);

        public Task<SiotReadWriteResult<IReadOnlyDictionary<string, SiotTagValue>>> ReadTagsAsync(IReadOnlyList<string> tags, SiotTagReadTagMode mode, Action<string> responseCapture) => ReadTagsAsync(tags, mode, Guid.NewGuid(), responseCapture);

        public Task<SiotReadWriteResult<IReadOnlyDictionary<string, SiotTagValue>>> ReadTagsAsync(IReadOnlyList<string> tags, SiotTagReadTagMode mode, Guid traceId, Action<string> responseCapture, string sessionId = null) => ReadTagsAsync(tags, mode, traceId.ToString(), responseCapture, sessionId);

        /// <summary>
        /// The body carries tags, mode, traceId and sessionId under those names, and an unset
        /// sessionId is sent as JSON null under Newtonsoft's default settings; a failed call gives
        /// Other with null content.
        /// </summary>
        public async Task<SiotReadWriteResult<IReadOnlyDictionary<string, SiotTagValue>>> ReadTagsAsync(IReadOnlyList<string> tags, SiotTagReadTagMode mode, string traceId, Action<string> responseCapture, string sessionId = null)
            => await CallAsync<SiotReadWriteResult<IReadOnlyDictionary<string, SiotTagValue>>>("read", new { tags, mode, traceId, sessionId }, responseCapture)
                ?? new SiotReadWriteResult<IReadOnlyDictionary<string, SiotTagValue>> { Code = SiotReadWriteCodeResult.Other };

        public Task<SiotReadWriteResult<SiotTagDataQuality>> WriteTagAsync(string tag, string value) => WriteTagAsync(tag, value, Guid.NewGuid());

        public Task<SiotReadWriteResult<SiotTagDataQuality>> WriteTagAsync(string tag, string value, Guid traceId) => WriteTagAsync(tag, value, traceId.ToString());

        public Task<SiotReadWriteResult<SiotTagDataQuality>> WriteTagAsync(string tag, string value, string traceId) => WriteTagAsync(tag, value, traceId, null);

        public Task<SiotReadWriteResult<SiotTagDataQuality>> WriteTagAsync(string tag, string value, Action<string> responseCapture) => WriteTagAsync(tag, value, Guid.NewGuid(), responseCapture);

        public Task<SiotReadWriteResult<SiotTagDataQuality>> WriteTagAsync(string tag, string value, Guid traceId, Action<string> responseCapture) => WriteTagAsync(tag, value, traceId.ToString(), responseCapture);

        /// <summary>
        /// Unlike reads, writes take no session id; the single form sends a one-entry dictionary
        /// and picks its entry through Single.
        /// </summary>
        public async Task<SiotReadWriteResult<SiotTagDataQuality>> WriteTagAsync(string tag, string value, string traceId, Action<string> responseCapture)
            => Single(await WriteTagsAsync(new Dictionary<string, string> { [tag] = value }, traceId, responseCapture), tag);

        public Task<SiotReadWriteResult<IReadOnlyDictionary<string, SiotTagDataQuality>>> WriteTagsAsync(IReadOnlyDictionary<string, string> tagValues) => WriteTagsAsync(tagValues, Guid.NewGuid());

        public Task<SiotReadWriteResult<IReadOnlyDictionary<string, SiotTagDataQuality>>> WriteTagsAsync(IReadOnlyDictionary<string, string> tagValues, Guid traceId) => WriteTagsAsync(tagValues, traceId.ToString());

        public Task<SiotReadWriteResult<IReadOnlyDictionary<string, SiotTagDataQuality>>> WriteTagsAsync(IReadOnlyDictionary<string, string> tagValues, string traceId) => WriteTagsAsync(tagValues, traceId, null);

        public Task<SiotReadWriteResult<IReadOnlyDictionary<string, SiotTagDataQuality>>> WriteTagsAsync(IReadOnlyDictionary<string, string> tagValues, Action<string> responseCapture) => WriteTagsAsync(tagValues, Guid.NewGuid(), responseCapture);

        public Task<SiotReadWriteResult<IReadOnlyDictionary<string, SiotTagDataQuality>>> WriteTagsAsync(IReadOnlyDictionary<string, string> tagValues, Guid traceId, Action<string> responseCapture) => WriteTagsAsync(tagValues, traceId.ToString(), responseCapture);

        /// <summary>
        /// The values go out as a JSON object under tags, name to value text, e.g.
        /// {"tags":{"Count":"42"},"traceId":"..."}; a failed call gives Other with null content.
        /// </summary>
        public async Task<SiotReadWriteResult<IReadOnlyDictionary<string, SiotTagDataQuality>>> WriteTagsAsync(IReadOnlyDictionary<string, string> tagValues, string traceId, Action<string> responseCapture)
            => await CallAsync<SiotReadWriteResult<IReadOnlyDictionary<string, SiotTagDataQuality>>>("write", new { tags = tagValues, traceId }, responseCapture)
                ?? new SiotReadWriteResult<IReadOnlyDictionary<string, SiotTagDataQuality>> { Code = SiotReadWriteCodeResult.Other };

        /// <summary>
        /// Turns a batch result of one name into the single-tag result: its entry for that name.
        /// </summary>
        private static SiotReadWriteResult<T> Single<T>(SiotReadWriteResult<IReadOnlyDictionary<string, T>> result, string tag)
            => new SiotReadWriteResult<T> { Code = result.Code, Content = result.Content != null && result.Content.TryGetValue(tag, out var value) ? value : default };

        #endregion

        #region ISiotSubscribeClient

        public async Task<SiotReadWriteResult<IDictionary<string, SioSubscribeCodeResult>>> SubscribeAsync(string url, IEnumerable<string> tagNames)
        {
            // The names are serialized under tags, not under the parameter's name.
            var reply = await CallAsync<SubscribeResponseData>("subscribe", new { url, tags = tagNames });
            // The reply's code and per-tag results are taken over as given; a failed call gives
            // Other and null results.
            return new SiotReadWriteResult<IDictionary<string, SioSubscribeCodeResult>> { Code = reply?.Code ?? SiotReadWriteCodeResult.Other, Content = reply?.results };
        }

        #endregion

        #region ISiotTagQueryClient

        /// <summary>
        /// A failed call gives a result carrying only the Exception code.
        /// </summary>
        public async Task<SiotTagDeviceConnectResult> OpenDeviceConnectionAsync(SiotTagDeviceConnectConfig deviceConfig)
            => await CallAsync<SiotTagDeviceConnectResult>("openDevice", deviceConfig) ?? new SiotTagDeviceConnectResult { Code = SiotCodeResult.Exception };

        public Task<SiotCodeResult> CloseDeviceConnectionAsync(string deviceId) => CodeAsync("closeDevice", new { deviceId });

        /// <summary>
        /// An unset tagSkip or tagNum is sent as JSON null under Newtonsoft's default settings; a
        /// failed call gives Exception.
        /// </summary>
        public async Task<SiotTagDeviceVarInfoResult> GetVarInfosAsync(string deviceId, string node, string tagCondition, string tagKeyWord, int? tagSkip, int? tagNum)
            => await CallAsync<SiotTagDeviceVarInfoResult>("getVarInfos", new { deviceId, node, tagCondition, tagKeyWord, tagSkip, tagNum })
                ?? new SiotTagDeviceVarInfoResult { Code = SiotCodeResult.Exception };

        #endregion
    }
}
