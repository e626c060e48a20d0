using System;
using System.Collections.Generic;

namespace IPCBridge.Models
{
    /// <summary>
    /// Every metric is a string, so units and number formatting are whatever the sender writes;
    /// disks starts null.
    /// </summary>
    [Serializable]
    public class MachineState
    {
        /// <summary>
        /// CPU利用率
        /// </summary>
        public string cpuUtilization { get; set; }

        /// <summary>
        /// 剩余内存
        /// </summary>
        public string memoryAllowance { get; set; }

        /// <summary>
        /// 总内存
        /// </summary>
        public string memoryTotal { get; set; }

        /// <summary>
        /// 上行速率
        /// </summary>
        public string uplinkRate { get; set; }

        /// <summary>
        /// 下行速率
        /// </summary>
        public string descendingRate { get; set; }

        /// <summary>
        /// Ping的url
        /// </summary>
        public string url { get; set; }

        /// <summary>
        /// ip地址
        /// </summary>
        public string ip { get; set; }

        /// <summary>
        /// 硬盘信息
        /// </summary>
        public List<Disk> disks { get; set; }

    }// end of class

    /// <summary>
    /// Disk is not marked Serializable, so binary serialization of a MachineState fails once disks
    /// holds any Disk; a null list is fine.
    /// </summary>
    public class Disk
    {
        /// <summary>
        /// 可用大小
        /// </summary>
        public string availableSize { get; set; }

        /// <summary>
        /// 磁盘格式
        /// </summary>
        public string diskFormat { get; set; }

        /// <summary>
        /// 磁盘名字
        /// </summary>
        public string diskName { get; set; }

        /// <summary>
        /// 磁盘类型
        /// </summary>
        public string diskType { get; set; }

        /// <summary>
        /// 磁盘大小
        /// </summary>
        public string totalSize { get; set; }

    }// end of class
}
