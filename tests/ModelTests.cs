/*
 * Checks how LogMessage and TaskCompletedState serialize with Json.NET: which members the JSON
 * leaves out, how values appear in it, and the text that LogMessage.ToString produces.
 */
using IPCBridge.Models;
using IPCBridge.Models.Enum;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using Xunit;

namespace IPCBridge.Tests
{
    public class ModelTests
    {
        [Fact]
        public void LogMessage_serializes_without_its_ignored_members()
        {
            var msg = new LogMessage("disk full", ExceptionLevel.Error) { taskId = 12, patientSn = "SN1", id = 5 };

            JObject json = JObject.Parse(JsonConvert.SerializeObject(msg));

            Assert.Null(json["patientSn"]);
            Assert.Null(json["id"]);
            Assert.Equal("disk full", (string)json["description"]);
            // The int cast reads a JSON number, so level is written as its numeric value.
            Assert.Equal((int)ExceptionLevel.Error, (int)json["level"]);
            Assert.Equal(12, (int)json["taskId"]);
            // ToString shows the level name, the task ID and the description.
            Assert.Equal("[日志级别:Error] (ID:12) MSG: disk full", msg.ToString());
        }

        [Fact]
        public void TaskCompletedState_serializes_its_consuming_time_without_the_files()
        {
            var start = new DateTime(2026, 3, 1, 10, 0, 0);
            var state = new TaskCompletedState("T9", start, start.AddSeconds(90.5)) { FilesPath = new List<string> { "a.pdf" } };

            JObject json = JObject.Parse(JsonConvert.SerializeObject(state));

            Assert.Null(json["FilesPath"]);
            Assert.Equal("T9", (string)json["taskId"]);
            // A gap of 90.5 seconds between start and end gives 90500 milliseconds.
            Assert.Equal(90500, (int)json["consumingTime"]);
        }
    }// end of class
}
