/*
 * Serializable snapshot of collectors, each with a key, type, virtual ID, integer state and time
 * string, plus an integer-keyed URL map.
 */
using System;
using System.Collections.Generic;

namespace IPCBridge.Models
{
    [Serializable]
    public class SpySituation
    {
        public List<CollectorInfo> collectors { get; set; }

        public Dictionary<int, string> urlMap { get; set; }
    }

    [Serializable]
    public class CollectorInfo
    {
        public string beforeTime { get; set; }
        public string key { get; set; }
        public int state { get; set; }
        public string type { get; set; }
        public string virtualId { get; set; }
    }
}
