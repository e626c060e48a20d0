/*
 * Records a finished task's ID and timing for TaskCompleted, and defines the commands queued in
 * IPCObject.
 */
using IPCBridge.Models.Enum;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace IPCBridge.Models
{
    [Serializable]
    public class TaskCompletedState
    {
        public string taskId { get; set; }
        public DateTime startTime { get; set; }
        public DateTime endTime { get; set; }
        public int consumingTime { get; set; }
        /// <summary>
        /// FilesPath is left out of JSON output.
        /// </summary>
        [JsonIgnore]
        public List<string> FilesPath { get; set; }

        public TaskCompletedState(string taskId, DateTime startTime, DateTime endTime)
        {
            this.taskId = taskId;
            this.startTime = startTime;
            this.endTime = endTime;
            // Whole milliseconds, truncated: a start of 10:00:00.000 and an end of 10:00:01.250
            // give 1250.
            consumingTime = (int)(endTime - startTime).TotalMilliseconds;
        }
    }

    public enum CommandType
    {
        /// <summary>
        /// None is what GetCommand returns when no command is queued.
        /// </summary>
        None,
        Shutdown,
        Reboot
    }
}
