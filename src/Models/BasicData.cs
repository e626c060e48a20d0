using System;

namespace IPCBridge.Models
{
    /// <summary>
    /// Serializable so a list of these crosses the remoting boundary by copy in UploadBaseData.
    /// Unset admiss_date and dis_date stay DateTime.MinValue rather than null. is_dead and
    /// receive_time use null for absent. file_source starts at 1 but may still be set to null.
    /// </summary>
    [Serializable]
    public class BasicData
    {
        /// <summary>
        /// 病历号(HIS提供的DOCID)  ◆必填◆
        /// </summary>
        public string jzh { get; set; }

        /// <summary>
        /// 住院病历号 ◆必填◆
        /// </summary>
        public string inpatient_no { get; set; }

        /// <summary>
        /// 住院序号
        /// </summary>
        public int? admiss_times { get; set; }

        /// <summary>
        /// 病人姓名 ◆必填◆
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 病人性别（0.女 1.男 9.未说明）◆必填◆
        /// </summary>
        public int sex { get; set; }

        /// <summary>
        /// 入院时间（格式：yyyy-MM-dd hh24:mi:ss）◆必填◆
        /// </summary>
        public DateTime admiss_date { get; set; }

        /// <summary>
        /// 入院科室代码（科室代码编码规则见表4-1）◆必填◆
        /// </summary>
        public string admiss_dept { get; set; }

        /// <summary>
        /// 入院科室名称 ◆必填◆
        /// </summary>
        public string admiss_dept_name { get; set; }

        /// <summary>
        /// 收治医师工号（对应系统中人事警号）
        /// </summary>
        public string attending { get; set; }

        /// <summary>
        /// 收治医师姓名
        /// </summary>
        public string attending_name { get; set; }

        /// <summary>
        /// 病人年龄
        /// </summary>
        public string age { get; set; }

        /// <summary>
        /// 身份证号 
        /// </summary>
        public string id_card { get; set; }

        /// <summary>
        /// 联系电话
        /// </summary>
        public string telphone { get; set; }

        /// <summary>
        /// 出院时间（格式：yyyy-MM-dd hh24:mi:ss）◆必填◆
        /// </summary>
        public DateTime dis_date { get; set; }

        /// <summary>
        /// 出院科室代码 ◆必填◆
        /// </summary>
        public string dis_dept { get; set; }

        /// <summary>
        /// 出院科室名称 ◆必填◆
        /// </summary>
        public string dis_dept_name { get; set; }

        /// <summary>
        /// 医疗结局：死亡时间 ◆非必填
        /// </summary>
        public DateTime? is_dead { get; set; }

        /// <summary>
        /// 档案接收时间 ◆非必填
        /// </summary>
        public DateTime? receive_time { get; set; }

        /// <summary>
        /// 档案来源(默认传1)
        /// </summary>
        public int? file_source { get; set; } = 1;
    }

    /// <summary>
    /// Unlike BasicData, admiss_times here is a non-nullable int, so a missing value arrives as 0
    /// rather than null.
    /// </summary>
    [Serializable]
    public class BasicDataUpdate
    {
        /// <summary>
        /// 病历号
        /// </summary>
        public string jzh { get; set; }

        /// <summary>
        /// 住院号
        /// </summary>
        public int admiss_times { get; set; }

        /// <summary>
        /// 姓名
        /// </summary>
        public string name { get; set; }
    }
}
