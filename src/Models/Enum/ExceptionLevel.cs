using System;

namespace IPCBridge.Models.Enum
{
    /// <summary>
    /// Numbering starts at 1, so 0 names no member; LogMessage defaults to Process instead.
    /// </summary>
    public enum ExceptionLevel
    {
        /// <summary>
        /// 流程日志
        /// </summary>
        Process = 1,
        /// <summary>
        /// 警告
        /// </summary>
        Warning,
        /// <summary>
        /// 验证异常
        /// </summary>
        Verification,
        /// <summary>
        /// 异常
        /// </summary>
        Exception,
        /// <summary>
        /// 错误
        /// </summary>
        Error
    }// end of enum
}
