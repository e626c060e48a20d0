/*
 * Holds a set of inpatient numbers as a single array.
 */
namespace IPCBridge.Models
{
    public class InpatientNo
    {
        public string[] inpatientnos { get; set; }
    }
}
