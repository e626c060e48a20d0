/*
 * Report payload with the same field names as ReportDownDto, but every scalar is a string, each
 * file also carries sortdate, and no constructor fills patient or scanfiles, so they start null.
 */
using System.Collections.Generic;

namespace IPCBridge.Models
{
    public class ReportInfo
    {
        public string assortid { get; set; }

        public string collectorid { get; set; }

        public string ip { get; set; }

        public ReportPatient patient { get; set; }

        public List<ReportFile> scanfiles { get; set; }

        public string scanusercode { get; set; }

        public string scanusername { get; set; }
    }

    public class ReportPatient
    {
        /// <summary>
        /// admisstimes is a string here, while ReportDownPatientDto holds it as an int.
        /// </summary>
        public string admisstimes { get; set; }

        public string jzh { get; set; }

        public string patientid { get; set; }

        public string storagelocation { get; set; }
    }

    public class ReportFile
    {
        public string downurl { get; set; }

        public string filesource { get; set; }

        public string filestoragetype { get; set; }

        public string filetitle { get; set; }

        public string filetype { get; set; }

        public string serialnum { get; set; }

        public string sortdate { get; set; }

        public string taskid { get; set; }
    }
}
