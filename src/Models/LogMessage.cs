/*
 * Serializable log entry passed to Log. Each constructor sets the description and optionally a
 * level and exception text, and every other field keeps its default.
 */
using IPCBridge.Models.Enum;
using Newtonsoft.Json;
using System;

namespace IPCBridge.Models
{
    [Serializable]
    public class LogMessage
    {
        /// <summary>
        /// patientSn and id are left out of JSON output; the remaining fields are written.
        /// </summary>
        [JsonIgnore]
        public string patientSn { get; set; }

        [JsonIgnore]
        public int id { get; set; } = -1;

        /// <summary>
        /// 日志级别
        /// </summary>
        public ExceptionLevel level { get; set; } = ExceptionLevel.Process;

        /// <summary>
        /// 日志描述
        /// </summary>
        public string description { get; set; } = string.Empty;

        /// <summary>
        /// 异常信息
        /// </summary>
        public string exceptionInfo { get; set; } = null;

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime createTime { get; set; } = DateTime.Now;

        /// <summary>
        /// 屏幕截图
        /// </summary>
        public string screenBase64 { get; set; } = null;

        /// <summary>
        /// 任务ID
        /// </summary>
        public int taskId { get; set; } = 0;

        public LogMessage(string Description)
        {
            this.description = Description;
        }

        public LogMessage(string description, ExceptionLevel level)
        {
            this.description = description;
            this.level = level;
        }

        public LogMessage(string description, Exception ex, ExceptionLevel level)
        {
            this.description = description;
            // Stores the full exception text, stack trace included; a null ex makes ToString
            // throw.
            this.exceptionInfo = ex.ToString();
            this.level = level;
        }

        public override string ToString()
        {
            // Level Warning, taskId 5 and description "x" give "[日志级别:Warning] (ID:5) MSG: x".
            return $"[日志级别:{level}] (ID:{taskId}) MSG: {description}";
        }
    }// end of class
}
