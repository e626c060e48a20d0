/*
 * Shapes for a message that carries msg, code and a data payload. The payload names a patient and
 * a record type, and lists hospital stays and collection tasks.
 */
using System;
using System.Collections.Generic;

namespace IPCBridge.Models
{
    public class Mq
    {

        public string msg { get; set; }

        public string code { get; set; }

        public MQParam data { get; set; }


    }// end of class 


    /// <summary>
    /// MQParam and the types nested in it are Serializable, so remoting can copy them by value
    /// across the channel.
    /// </summary>
    [Serializable]
    public class MQParam
    {
        public MQParam()
        {

        }

        public string patientId { get; set; }

        public string jzh { get; set; }

        public string recordType { get; set; }

        /// <summary>
        /// Nullable, so a missing time stays null rather than becoming DateTime.MinValue.
        /// </summary>
        public DateTime? createTime { get; set; }

        public MQPatient patient { get; set; }

        public List<MQHospital> hospitals { get; set; }

        public List<MQTasks> tasks { get; set; }
    }


    [Serializable]
    public class MQPatient
    {
        public MQPatient()
        {

        }

        public string inpatientNo { get; set; }

        public string name { get; set; }

        public string patientId { get; set; }
    }

    [Serializable]
    public class MQHospital
    {
        public MQHospital()
        {

        }

        public string patientId { get; set; }

        /// <summary>
        /// The number of admissions and both dates are nullable, so a stay can leave them out.
        /// </summary>
        public int? admissTimes { get; set; }

        public DateTime? admissDate { get; set; }

        public DateTime? disDate { get; set; }

        public string disDeptName { get; set; }

        public string admissId { get; set; }
    }

    [Serializable]
    public class MQTasks
    {
        public MQTasks()
        {

        }

        public string collectorId { get; set; }

        public string taskId { get; set; }

        public string patientId { get; set; }
    }

}
