using System;

namespace IPCBridge.Models.Enum
{
    /// <summary>
    /// Values follow declaration order (Normal = 0, a = 1, b = 2).
    /// </summary>
    public enum DocType
    {
        /// <summary>
        /// 正常
        /// </summary>
        Normal,
        /// <summary>
        /// 只生成主页和病案首页
        /// </summary>
        a,
        /// <summary>
        /// 只生成病案首页和体温单
        /// </summary>
        b
    }
}
