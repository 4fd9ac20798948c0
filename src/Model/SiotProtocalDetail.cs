/*
 * Protocol detail reply holding a message and the file as raw JSON.
 */
using Newtonsoft.Json.Linq;

namespace WELDEREX.SIOT.Client.Model
{
    public class SiotProtocalDetail : CodeResultBase
    {
        public string msg { get; set; }

        public JObject @file { get; set; }
    }
}
