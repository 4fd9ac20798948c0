/*
 * Reply to a protocol file query: it inherits code and traceId, then adds a message and a list of
 * protocol file entries, each with a name, a description and a key.
 */
using System.Collections.Generic;

namespace WELDEREX.SIOT.Client.Model
{
    public class SiotProtocalQuery: CodeResultBase
    {
        public string msg { get; set; }

        public List<SiotProtocalFile> files { get; set; }
    }

    public class SiotProtocalFile
    {
        /// <summary>
        /// 协议文件
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
        public string Describe { get; set; }
        /// <summary>
        /// 当然字典Key
        /// </summary>
        public string Key { get; set; }


    }
}
