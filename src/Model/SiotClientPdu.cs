/*
 * Collection statistics reply. SiotCollectResponse maps string keys under "collect" to a SiotPdu.
 * Each SiotPdu holds a size, current, minimum, maximum and average collection periods, and a list
 * of SiotPduCollection groups. Each group repeats those period figures, adds a timestamp and lists
 * its SiotPduVariable entries. With no JsonProperty attributes, property names are the JSON names.
 */
using System.Collections.Generic;

namespace WELDEREX.SIOT.Client.Model
{
    public class SiotCollectResponse
    {
        public string cmd { get; set; }
        public Dictionary<string, SiotPdu> collect { get; set; }
    }
    public class SiotPdu
    {
        /// <summary>
        /// pduSize is a separate number; nothing here ties it to the count of items in pdu.
        /// </summary>
        public int pduSize { get; set; }
        /// <summary>
        /// The period values are plain stores, and the min, average and max ordering is not
        /// checked.
        /// </summary>
        private long _curCollectPeriod;
        public long curCollectPeriod
        {
            get => _curCollectPeriod;
            set => _curCollectPeriod = value;
        }
        private long _minCollectPeriod;
        public long minCollectPeriod
        {
            get => _minCollectPeriod;
            set => _minCollectPeriod = value;
        }
        private long _maxCollectPeriod;
        public long maxCollectPeriod
        {
            get => _maxCollectPeriod;
            set => _maxCollectPeriod = value;
        }
        private long _avgCollectPeriod;
        public long avgCollectPeriod
        {
            get => _avgCollectPeriod;
            set => _avgCollectPeriod = value;
        }
        public List<SiotPduCollection> pdu { get; set; }
    }
    public class SiotPduCollection
    {
        public string pduId { get; set; }
        /// <summary>
        /// Each group carries its own collection timestamp next to the same period statistics as
        /// its parent SiotPdu.
        /// </summary>
        private long _collectTimestamp;
        public long collectTimestamp
        {
            get => _collectTimestamp;
            set => _collectTimestamp = value;
        }
        private long _curCollectPeriod;
        public long curCollectPeriod
        {
            get => _curCollectPeriod;
            set => _curCollectPeriod = value;
        }
        private long _minCollectPeriod;
        public long minCollectPeriod
        {
            get => _minCollectPeriod;
            set => _minCollectPeriod = value;
        }
        private long _avgCollectPeriod;
        public long avgCollectPeriod
        {
            get => _avgCollectPeriod;
            set => _avgCollectPeriod = value;
        }
        private long _maxCollectPeriod;
        public long maxCollectPeriod
        {
            get => _maxCollectPeriod;
            set => _maxCollectPeriod = value;
        }

        /// <summary>
        /// 同一组的变量Id，用下划线连接
        /// </summary>
        public string variableGroups { get; set; }
        /// <summary>
        /// 变量列表
        /// </summary>
        public List<SiotPduVariable> variableList { get; set; }
    }
    /// <summary>
    /// One variable within a group; its fields keep their defaults of null or zero when absent from
    /// the reply.
    /// </summary>
    public class SiotPduVariable
    {
        /// <summary>
        /// 变量序号
        /// </summary>
        public int index { get; set; }
        /// <summary>
        /// 分组名称
        /// </summary>
        public string group { get; set; }
        /// <summary>
        /// 变量名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 变量描述
        /// </summary>
        public string desc { get; set; }
        /// <summary>
        /// 变量地址
        /// </summary>
        public string address { get; set; }

    }
}
