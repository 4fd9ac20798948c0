/*
 * Request and reply shapes for device debugging. Requests add either a list of device names or a
 * name-to-state map to the "cmd" field from CmdBase. Replies carry per-device dictionaries of
 * debug variables or debug messages. Properties without a JsonProperty attribute use their own
 * lowercase names in JSON, so renaming them changes what is sent and read.
 */
using Newtonsoft.Json;

using System.Collections.Generic;

namespace WELDEREX.SIOT.Client.Model
{
    /// <summary>
    /// Adds only a list of device names to the command.
    /// </summary>
    public class RequestDebugDatas : CmdBase
    {
        public List<string> devices { get; set; }
    }

    /// <summary>
    /// Maps each device name to an integer connection state; the debug client interface documents 1
    /// as enable and -1 as disable.
    /// </summary>
    public class RequestDeviceConnect : CmdBase
    {
        public Dictionary<string,int> devices { get; set; }
    }

    public class ResponseDeviceConnect : CmdBase
    {
        public Dictionary<string, int> results { get; set; }
    }

    /// <summary>
    /// Declares its own Code under key "code" because CmdBase supplies only cmd.
    /// </summary>
    public class ResponseDebugVariables : CmdBase
    {
        /// <summary>
        /// 返回码
        /// </summary>
        [JsonProperty("code")]
        public SiotCodeResult Code { get; set; }

        public Dictionary<string, List<DebugVariables>> variables { get; set; }
    }

    /// <summary>
    /// Follows the same pattern, but its per-device message lists sit under the JSON name "devices"
    /// rather than a name matching their content.
    /// </summary>
    public class ResponseDebugMessages : CmdBase
    {
        /// <summary>
        /// 返回码
        /// </summary>
        [JsonProperty("code")]
        public SiotCodeResult Code { get; set; }

        public Dictionary<string, List<DebugMessage>> devices { get; set; }
    }

    public class DebugMessage
    {
        public string deviceName { get; set; }

        /// <summary>
        /// Backing fields with pass-through accessors behave like auto-properties, with no checks
        /// or conversion on set.
        /// </summary>
        private int _mode;
        public int mode
        {
            get => _mode;
            set => _mode = value;
        }

        private int _direction;
        public int direction
        {
            get => _direction;
            set => _direction = value;
        }

        public string desc { get; set; }

        public string msg { get; set; }
        private int _errorCode;
        public int errorCode
        {
            get => _errorCode;
            set => _errorCode = value;
        }

        public string proModel { get; set; }

        /// <summary>
        /// The raw time value and the stringTime text are set independently, and nothing here keeps
        /// them consistent.
        /// </summary>
        public long time { get; set; }
        public string stringTime { get; set; }

    }

    public class DebugVariables
    {
        public int number { get; set; }
        public string name { get; set; }
        public string deviceName { get; set; }
        public string arrayId { get; set; }
        public string type { get; set; }
        public string address { get; set; }

        private int _mode;
        public int mode
        {
            get => _mode;
            set => _mode = value;
        }
        public string desc { get; set; }
        /// <summary>
        /// The value is held as a string whatever the type field says, so callers parse it
        /// themselves.
        /// </summary>
        private string _value;
        public string value
        {
            get => _value;
            set => _value = value;
        }
        private int _quality;
        public int quality
        {
            get => _quality;
            set => _quality = value;
        }
        private long _time;
        public long time
        {
            get => _time;
            set => _time = value;
        }
        public long addTime { get; set; }
        private string _stringTime;
        public string stringTime
        {
            get => _stringTime;
            set => _stringTime = value;
        }
        private string _pduId;
        public string pduId
        {
            get => _pduId;
            set => _pduId = value;
        }


    }
}
