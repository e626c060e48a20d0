/*
 * Describes a batch of scanned files for one patient. It holds collector and requester details,
 * the patient record and a list of files, each with a download URL, and is the argument type of
 * UploadFiles.
 */
using System;
using System.Collections.Generic;

namespace IPCBridge.Models
{
    [Serializable]
    public class ReportDownDto
    {
        /// <summary>
        /// Both collections are created up front, so a new instance has a non-null patient and file
        /// list until a setter replaces them.
        /// </summary>
        public ReportDownDto()
        {
            patient = new ReportDownPatientDto();
            scanfiles = new List<ReportDownScanFileDto>();
        }

        public string assortid { get; set; }

        /// <summary>
        /// 机器ID
        /// </summary>
        public string collectorid { get; set; }

        /// <summary>
        /// 上传请求IP
        /// </summary>
        public string ip { get; set; }

        public string scanusercode { get; set; }

        public string scanusername { get; set; }

        public ReportDownPatientDto patient { get; set; }

        public List<ReportDownScanFileDto> scanfiles { get; set; }
    }

    [Serializable]
    public class ReportDownPatientDto
    {
        /// <summary>
        /// 病历号
        /// </summary>
        public string jzh { get; set; }

        /// <summary>
        /// 住院号
        /// </summary>
        public int admisstimes { get; set; }

        /// <summary>
        /// patientid, jzh and admisstimes together identify the patient record the files belong to.
        /// </summary>
        public string patientid { get; set; }

        public string storagelocation { get; set; }
    }

    [Serializable]
    public class ReportDownScanFileDto
    {
        /// <summary>
        /// 下载文件URL
        /// </summary>
        public string downurl { get; set; }

        /// <summary>
        /// The numeric file codes are nullable, so an absent value stays null instead of 0.
        /// </summary>
        public int? filesource { get; set; }

        public int? filestoragetype { get; set; }

        public string filetitle { get; set; }

        public int? filetype { get; set; }

        public string serialnum { get; set; }

        public string taskid { get; set; }
    }
}
