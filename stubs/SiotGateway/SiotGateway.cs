// Plain stand-in for the gateway device, which is not rebuilt here. It answers the commands of
// shared/PROTOCOL.md over HTTP from state kept in memory; no real device stands behind its tags.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using WELDEREX.SIOT.Client.Model;

using System.Globalization;
using System.Net;
using System.Text;

namespace WELDEREX.SIOT.Client.Stubs
{
    /// <summary>
    /// Listens on one address and answers each POSTed command, one request at a time.
    /// </summary>
    public sealed class SiotGateway : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly Dictionary<string, Func<JToken, object>> _commands;
        private readonly string _dataFolder = Path.Combine(AppContext.BaseDirectory, "data");
        private readonly string _host;

        private List<SiotTagDeviceConfig> _tagConfig = new();
        private List<SiotInnerTagConfig> _innerConfig = new();
        private SiotRemoteConfig _remoteConfig = new();
        private readonly Dictionary<string, string> _values = new();
        private readonly Dictionary<string, long> _valueTimes = new();
        private readonly Dictionary<string, int> _deviceStates = new();
        private readonly Dictionary<string, HashSet<string>> _subscriptions = new();
        private readonly Dictionary<string, string> _openDevices = new();
        private readonly List<DebugMessage> _messages = new();
        private readonly List<SiotControlModel> _served = new();
        private readonly List<SiotLogModel> _logs = new();
        private bool _varServiceStopped;
        private bool _restartPending;
        private bool _exiting;
        private HttpListenerRequest _request;
        private string _requestText;
        private long _requestTime;

        /// <summary>
        /// Starts listening on the address, such as http://127.0.0.1:5080/.
        /// </summary>
        public SiotGateway(string address)
        {
            _host = new Uri(address).Host;
            _commands = new Dictionary<string, Func<JToken, object>>
            {
                ["info"] = _ => Info(),
                ["ping"] = _ => "pong",
                ["authorize"] = _ => new CodeResultBase { Code = SiotCodeResult.Fail },
                ["restart"] = _ => Restart(),
                ["restartStatus"] = _ => RestartStatus(),
                ["restartVarService"] = _ => VarService(false),
                ["stopVarService"] = _ => VarService(true),
                ["exit"] = _ => { _exiting = true; return new CodeResultBase(); },
                ["tagDiagnosis"] = Diagnosis,
                ["writeTagConfig"] = body => { _tagConfig = body.ToObject<List<SiotTagDeviceConfig>>(); return Logged("config", "tag", $"tag configuration written: {_tagConfig.Count} devices"); },
                ["readTagConfig"] = _ => _tagConfig,
                ["writeInnerTagConfig"] = WriteInnerTagConfig,
                ["readInnerTagConfig"] = _ => _innerConfig,
                ["queryProtocols"] = _ => new SiotProtocalQuery { files = Protocols().Select(p => new SiotProtocalFile { FileName = p.Key + ".json", Describe = (string)p.Value["describe"], Key = p.Key }).ToList() },
                ["readProtocolConfig"] = _ => new SiotProtocalDetail { file = new JObject(Protocols().Select(p => new JProperty(p.Key, p.Value))) },
                ["writeRemoteConfig"] = body => { _remoteConfig = body.ToObject<SiotRemoteConfig>(); return Logged("config", "remote", $"remote configuration written for {_remoteConfig.Server}"); },
                ["writeRemoteConfigExtend"] = WriteRemoteConfigExtend,
                ["readRemoteConfig"] = _ => _remoteConfig,
                ["getDebugVariables"] = DebugVariables,
                ["getDebugMessages"] = DebugMessages,
                ["setDeviceConnect"] = SetDeviceConnect,
                ["getDataAcquisition"] = DataAcquisition,
                ["getControlMonitorDatas"] = body => new SiotControlResponse { cmd = (string)body["cmd"], control = _served.ToList() },
                ["getInfoLogs"] = body => new SiotLogResponse { cmd = (string)body["cmd"], logs = _logs.ToList() },
                ["read"] = Read,
                ["write"] = Write,
                ["subscribe"] = Subscribe,
                ["openDevice"] = OpenDevice,
                ["closeDevice"] = body => new CodeResultBase { Code = _openDevices.Remove((string)body["deviceId"] ?? "") ? SiotCodeResult.Succeed : SiotCodeResult.Fail },
                ["getVarInfos"] = VarInfos,
            };
            _listener.Prefixes.Add(address);
            _listener.Start();
            Completion = Task.Run(ServeAsync);
        }

        /// <summary>
        /// Completes when the gateway has stopped listening, after exit or Dispose.
        /// </summary>
        public Task Completion { get; }

        public void Dispose() => _listener.Close();

        private async Task ServeAsync()
        {
            while (!_exiting)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync();
                }
                catch (Exception) when (!_listener.IsListening)
                {
                    return;
                }
                _request = context.Request;
                _requestTime = Now;
                var response = context.Response;
                try
                {
                    using (var reader = new StreamReader(_request.InputStream))
                        _requestText = await reader.ReadToEndAsync();
                    var body = JToken.Parse(string.IsNullOrWhiteSpace(_requestText) ? "{}" : _requestText);
                    if (_commands.TryGetValue(_request.Url.AbsolutePath.Trim('/'), out var command))
                    {
                        var reply = command(body);
                        await Answer(response, 200, reply as string ?? JsonConvert.SerializeObject(reply));
                    }
                    else
                        await Answer(response, 404, "unknown command");
                }
                catch (Exception exception)
                {
                    await Answer(response, 500, exception.Message);
                }
            }
            _listener.Close();
        }

        private async Task Answer(HttpListenerResponse response, int status, string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text);
            response.StatusCode = status;
            response.KeepAlive = !_exiting;
            await response.OutputStream.WriteAsync(bytes);
            response.Close();
        }

        private static long Now => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();

        private static string TimeText(long time) => DateTimeOffset.FromUnixTimeMilliseconds(time).ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss.fff");

        private CodeResultBase Logged(string module, string subModule, string message)
        {
            _logs.Add(new SiotLogModel { level = 1, timestamp = Now, module = module, subModule = subModule, msg = message });
            return new CodeResultBase();
        }

        private SiotInfo Info()
        {
            var info = JsonConvert.DeserializeObject<SiotInfo>(File.ReadAllText(Path.Combine(_dataFolder, "settings.json")));
            info.IP = _host;
            return info;
        }

        private object Restart()
        {
            _restartPending = true;
            Logged("system", "restart", "restart requested");
            return new { code = SiotRestartCodeResult.Succeed };
        }

        private object RestartStatus()
        {
            var code = _restartPending ? SiotRestartStatusCodeResult.Processing : SiotRestartStatusCodeResult.Completed;
            _restartPending = false;
            return new { code };
        }

        private CodeResultBase VarService(bool stop)
        {
            _varServiceStopped = stop;
            return Logged("varService", stop ? "stop" : "restart", stop ? "variable service stopped" : "variable service restarted");
        }

        private object WriteInnerTagConfig(JToken body)
        {
            _innerConfig = body.ToObject<List<SiotInnerTagConfig>>();
            foreach (var tag in _innerConfig)
                _values[tag.Name] = tag.SettingValue;
            return Logged("config", "inner", $"inner tag configuration written: {_innerConfig.Count} tags");
        }

        private object WriteRemoteConfigExtend(JToken body)
        {
            var config = body.ToObject<SiotRemoteConfig>();
            if (string.IsNullOrEmpty(config.NodeId))
                config.NodeId = Guid.NewGuid().ToString("N");
            _remoteConfig = config;
            Logged("config", "remote", $"remote configuration written for node {config.NodeId}");
            return config;
        }

        /// <summary>
        /// The protocol files of the data folder, keyed by file name without extension.
        /// </summary>
        private Dictionary<string, JObject> Protocols()
            => Directory.GetFiles(Path.Combine(_dataFolder, "protocols"), "*.json").OrderBy(f => f)
                .ToDictionary(Path.GetFileNameWithoutExtension, f => JObject.Parse(File.ReadAllText(f)));

        private IEnumerable<SiotTagDeviceConfig> Devices(JToken body)
        {
            var names = body["devices"]?.ToObject<List<string>>() ?? new List<string>();
            return _tagConfig.Where(d => names.Contains(d.Name));
        }

        private object Diagnosis(JToken body)
        {
            var result = new SiotTagDiagnosisResult { Devices = new() };
            foreach (var device in Devices(body))
            {
                var variables = device.Variables ?? new();
                result.Devices[device.Name] = variables
                    .Select(v => (v.Name, Info: string.IsNullOrWhiteSpace(v.Address)
                        ? new SiotTagDiagnosisInfo { ErrorType = 0, Level = 2, Desc = "no address" }
                        : variables.Count(o => o.Address == v.Address) > 1
                            ? new SiotTagDiagnosisInfo { ErrorType = 1, Level = 1, Desc = $"address {v.Address} repeated" }
                            : null))
                    .Where(f => f.Info != null)
                    .ToDictionary(f => f.Name, f => new[] { f.Info });
            }
            return result;
        }

        /// <summary>
        /// Finds a tag among the acquisition variables (with their device) and the inner tags.
        /// </summary>
        private (string Type, string Device)? Find(string name)
            => _tagConfig.SelectMany(d => (d.Variables ?? new()).Where(v => v.Name == name).Select(v => ((string, string)?)(v.DataType, d.Name)))
                .Concat(_innerConfig.Where(v => v.Name == name).Select(v => ((string, string)?)(v.DataType, null)))
                .FirstOrDefault();

        private SiotTagDataQuality Quality((string Type, string Device)? tag)
        {
            if (tag == null)
                return SiotTagDataQuality.NotExist;
            var switchedOff = tag.Value.Device != null && _deviceStates.GetValueOrDefault(tag.Value.Device, 1) == -1;
            return _varServiceStopped || switchedOff ? SiotTagDataQuality.DeviceDisconnect : SiotTagDataQuality.Good;
        }

        private static bool Parses(string type, string value) => type?.ToLowerInvariant() switch
        {
            "string" => true,
            "bool" => bool.TryParse(value, out _),
            string t when t.Contains("int") => long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out _),
            _ => double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out _),
        };

        private static SiotReadWriteCodeResult CodeOf(ICollection<bool> good)
            => good.All(g => g) ? SiotReadWriteCodeResult.Success : good.Any(g => g) ? SiotReadWriteCodeResult.PartSuccess : SiotReadWriteCodeResult.Fail;

        private object Read(JToken body)
        {
            var tags = body["tags"].ToObject<List<string>>().Distinct().ToDictionary(n => n, Find);
            var content = tags.ToDictionary(t => t.Key, t =>
            {
                var quality = Quality(t.Value);
                return new SiotTagValue { Data = quality == SiotTagDataQuality.Good ? _values.GetValueOrDefault(t.Key) : null, Quality = quality };
            });
            var code = CodeOf(content.Values.Select(v => v.Quality == SiotTagDataQuality.Good).ToList());
            return Served(body, 0, tags, code, new SiotReadWriteResult<Dictionary<string, SiotTagValue>> { Code = code, Content = content });
        }

        private object Write(JToken body)
        {
            var values = body["tags"].ToObject<Dictionary<string, string>>();
            var tags = values.Keys.ToDictionary(n => n, Find);
            var content = values.ToDictionary(t => t.Key, t =>
            {
                var tag = tags[t.Key];
                var quality = Quality(tag);
                if (quality == SiotTagDataQuality.Good && !Parses(tag.Value.Type, t.Value))
                    quality = SiotTagDataQuality.NotFormat;
                if (quality == SiotTagDataQuality.Good)
                {
                    _values[t.Key] = t.Value;
                    _valueTimes[t.Key] = _requestTime;
                }
                if (tag?.Device != null)
                    _messages.Add(new DebugMessage { deviceName = tag.Value.Device, direction = 1, desc = $"write {t.Key}", msg = $"{t.Key}={t.Value}", errorCode = (int)quality, proModel = _tagConfig.First(d => d.Name == tag.Value.Device).Model, time = _requestTime, stringTime = TimeText(_requestTime) });
                return quality;
            });
            var code = CodeOf(content.Values.Select(q => q == SiotTagDataQuality.Good).ToList());
            return Served(body, 1, tags, code, new SiotReadWriteResult<Dictionary<string, SiotTagDataQuality>> { Code = code, Content = content });
        }

        /// <summary>
        /// Records a served read or write for the control monitor and returns its reply text.
        /// </summary>
        private string Served(JToken body, int requestType, Dictionary<string, (string Type, string Device)?> tags, SiotReadWriteCodeResult code, object reply)
        {
            var text = JsonConvert.SerializeObject(reply);
            var answered = Now;
            _served.Add(new SiotControlModel
            {
                requestId = (string)body["traceId"],
                remoteHost = _request.RemoteEndPoint?.Address.ToString(),
                devices = string.Join(",", tags.Values.Select(t => t?.Device).Where(d => d != null).Distinct()),
                requestType = requestType,
                variables = string.Join(",", tags.Keys),
                reqTimestamp = _requestTime,
                reqMsg = _requestText,
                resMsg = text,
                url = _request.Url.AbsolutePath,
                resTimestamp = answered,
                execReqTime = (int)(answered - _requestTime),
                result = code == SiotReadWriteCodeResult.Fail ? -1 : 0,
            });
            return text;
        }

        private object Subscribe(JToken body)
        {
            var url = (string)body["url"];
            if (!_subscriptions.TryGetValue(url, out var held))
                _subscriptions[url] = held = new HashSet<string>();
            var results = body["tags"].ToObject<List<string>>().Distinct().ToDictionary(n => n,
                n => Find(n) == null ? SioSubscribeCodeResult.NotExist : held.Add(n) ? SioSubscribeCodeResult.Success : SioSubscribeCodeResult.Repeat);
            return new SubscribeResponseData { Code = CodeOf(results.Values.Select(r => r == SioSubscribeCodeResult.Success).ToList()), results = results };
        }

        private object DebugVariables(JToken body) => new ResponseDebugVariables
        {
            Cmd = (string)body["cmd"],
            variables = Devices(body).ToDictionary(d => d.Name, d => (d.Variables ?? new()).Select((v, i) => new DebugVariables
            {
                number = i + 1,
                name = v.Name,
                deviceName = d.Name,
                arrayId = v.ArrayId.ToString(),
                type = v.DataType,
                address = v.Address,
                mode = v.Mode,
                desc = v.Desc,
                value = _values.GetValueOrDefault(v.Name),
                quality = (int)Quality((v.DataType, d.Name)),
                time = _valueTimes.GetValueOrDefault(v.Name),
                addTime = v.AddTime,
                stringTime = _valueTimes.TryGetValue(v.Name, out var time) ? TimeText(time) : null,
                pduId = $"{d.Name}-{v.Interval}",
            }).ToList()),
        };

        private object DebugMessages(JToken body) => new ResponseDebugMessages
        {
            Cmd = (string)body["cmd"],
            devices = Devices(body).ToDictionary(d => d.Name, d => _messages.Where(m => m.deviceName == d.Name).ToList()),
        };

        private object SetDeviceConnect(JToken body)
        {
            var request = body.ToObject<RequestDeviceConnect>();
            var results = new Dictionary<string, int>();
            foreach (var (name, state) in request.devices ?? new())
            {
                results[name] = _tagConfig.Any(d => d.Name == name) ? _deviceStates[name] = state : 0;
                if (results[name] != 0)
                    Logged("device", name, $"device {name} switched {(state == -1 ? "off" : "on")}");
            }
            return new ResponseDeviceConnect { Cmd = request.Cmd, results = results };
        }

        private object DataAcquisition(JToken body) => new SiotCollectResponse
        {
            cmd = (string)body["cmd"],
            collect = Devices(body).ToDictionary(d => d.Name, Pdu),
        };

        /// <summary>
        /// Groups a device's variables into one PDU per polling interval.
        /// </summary>
        private static SiotPdu Pdu(SiotTagDeviceConfig device)
        {
            var pdus = (device.Variables ?? new()).GroupBy(v => v.Interval).Select(g => new SiotPduCollection
            {
                pduId = $"{device.Name}-{g.Key}",
                collectTimestamp = Now,
                curCollectPeriod = g.Key,
                minCollectPeriod = g.Key,
                avgCollectPeriod = g.Key,
                maxCollectPeriod = g.Key,
                variableGroups = string.Join("_", g.Select(v => v.Id)),
                variableList = g.Select((v, i) => new SiotPduVariable { index = i, group = v.ArrayName, name = v.Name, desc = v.Desc, address = v.Address }).ToList(),
            }).ToList();
            var periods = pdus.Select(p => p.curCollectPeriod).DefaultIfEmpty().ToList();
            return new SiotPdu
            {
                pduSize = pdus.Count,
                curCollectPeriod = periods.Max(),
                minCollectPeriod = periods.Min(),
                maxCollectPeriod = periods.Max(),
                avgCollectPeriod = (long)periods.Average(),
                pdu = pdus,
            };
        }

        private object OpenDevice(JToken body)
        {
            var config = body.ToObject<SiotTagDeviceConnectConfig>();
            if (!Protocols().ContainsKey(config.ProtocolName ?? ""))
                return new SiotTagDeviceConnectResult { Code = SiotCodeResult.Fail };
            var id = Guid.NewGuid().ToString();
            _openDevices[id] = config.ProtocolName;
            return new SiotTagDeviceConnectResult { DeviceId = id };
        }

        /// <summary>
        /// Browses an open connection: the devices of its protocol are the nodes, their variables the tags.
        /// </summary>
        private object VarInfos(JToken body)
        {
            if (!_openDevices.TryGetValue((string)body["deviceId"] ?? "", out var protocol))
                return new SiotTagDeviceVarInfoResult { Code = SiotCodeResult.Fail };
            var devices = _tagConfig.Where(d => d.ProtocolName == protocol);
            var node = (string)body["node"];
            if (string.IsNullOrEmpty(node))
                return new SiotTagDeviceVarInfoResult { TagNodes = devices.Select(d => d.Name).ToList() };
            var keyword = (string)body["tagKeyWord"];
            var condition = (string)body["tagCondition"];
            var infos = devices.Where(d => d.Name == node).SelectMany(d => d.Variables ?? new())
                .Where(v => string.IsNullOrEmpty(keyword) || v.Name.Contains(keyword, StringComparison.OrdinalIgnoreCase))
                .Where(v => string.IsNullOrEmpty(condition) || string.Equals(v.DataType, condition, StringComparison.OrdinalIgnoreCase))
                .Skip((int?)body["tagSkip"] ?? 0)
                .Take((int?)body["tagNum"] ?? int.MaxValue)
                .Select(v => new SiotTagDeviceVarInfo
                {
                    TagName = v.Name,
                    TagType = v.DataType,
                    TagAddress = v.Address,
                    TagStrLen = string.Equals(v.DataType, "string", StringComparison.OrdinalIgnoreCase) && int.TryParse(v.StringLength, out var length) ? length : null,
                    VarName = v.Name,
                })
                .ToList();
            return new SiotTagDeviceVarInfoResult { TagInfos = infos };
        }
    }
}
