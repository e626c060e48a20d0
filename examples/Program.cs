/*
 * Runs either side of an IPCBridge connection from the command line. The server serves a
 * PrintingObject under the name Collector and queues the given commands on it. The client sends a
 * heartbeat, runs one task's calls for each ID, cancels the last task and then drains the queued
 * commands. Both sides must use the same port, and the server's console shows each call because
 * the calls run in PrintingObject.
 */
using IPCBridge.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace IPCBridge.Example
{
    // The caller's IPCObject: prints each call that it receives.
    public class PrintingObject : IPCObject
    {
        public override void Log(LogMessage msg) => Console.WriteLine($"Log: {msg}");

        public override void TaskCompleted(TaskCompletedState completedState) =>
            Console.WriteLine($"TaskCompleted: task {completedState.taskId} in {completedState.consumingTime} ms");

        public override void UploadBaseData(List<BasicData> data) =>
            Console.WriteLine($"UploadBaseData: {data.Count} rows ({string.Join(", ", data.Select(d => d.name))})");

        public override void UploadFiles(ReportDownDto data) =>
            Console.WriteLine($"UploadFiles: {string.Join(", ", data.scanfiles.Select(f => f.filetitle))}");

        public override void CancelTask(long taskId) => Console.WriteLine($"CancelTask: {taskId}");

        public override void CreateTask(string patientID) => Console.WriteLine($"CreateTask: {patientID}");

        public override void HeartBeat() => Console.WriteLine("HeartBeat");

        /// <summary>
        /// The returned string goes back to the caller, so Collect prints it on the client side
        /// while this line prints on the server.
        /// </summary>
        public override string GetTaskData(string collectid)
        {
            Console.WriteLine($"GetTaskData: {collectid}");
            return $"task data of {collectid}";
        }
    }// end of class

    class Program
    {
        const string ObjectName = "Collector";

        /// <summary>
        /// The arguments pick the role. A client needs at least one ID after the port, which
        /// Collect relies on for ids.Last(), and anything else prints the usage and returns 1.
        /// </summary>
        static int Main(string[] args)
        {
            if (args.Length >= 2 && args[0] == "server") Serve(args[1], args.Skip(2));
            else if (args.Length >= 3 && args[0] == "client") Collect(args[1], args.Skip(2).ToArray());
            else
            {
                Console.Error.WriteLine("usage: server PORT [Shutdown|Reboot ...]\n       client PORT ID ...  (IDs are numbers)");
                return 1;
            }
            return 0;
        }

        // The back end: serves its object, queues the commands, stops on Enter.
        static void Serve(string port, IEnumerable<string> commands)
        {
            var server = new IPCServer(port);
            server.Register();
            server.RegisterObject<PrintingObject>(ObjectName);
            IPCObject own = server.GetObject<IPCObject>(ObjectName);
            // Enum.Parse ignores case, so "reboot" is accepted, and an unknown name throws before
            // the serving message is printed. The commands go onto the served object, where a
            // client later drains them in order.
            foreach (string command in commands) own.SetCommand((CommandType)Enum.Parse(typeof(CommandType), command, true));
            Console.WriteLine($"serving {string.Join(", ", server.ObjsName)} on {port}; Enter stops");
            Console.ReadLine();
            server.Unregister();
        }

        // The collector: one task for each ID, then the queued commands.
        static void Collect(string port, string[] ids)
        {
            var client = new IPCClient(port);
            client.Register();
            // Uses the same ObjectName as Serve, so both sides address one object.
            IPCObject backEnd = client.GetObject<IPCObject>(ObjectName);
            backEnd.HeartBeat();
            foreach (string id in ids)
            {
                DateTime start = DateTime.Now;
                backEnd.CreateTask($"patient-{id}");
                // int.Parse throws FormatException for a non-numeric ID and ends the run, after
                // CreateTask for that ID has already gone through.
                backEnd.Log(new LogMessage($"collecting for patient-{id}") { taskId = int.Parse(id) });
                backEnd.UploadBaseData(new List<BasicData> {
                    new BasicData { jzh = $"J{id}", inpatient_no = id, name = $"Patient {id}", admiss_date = start.AddDays(-7), dis_date = start } });
                var files = new ReportDownDto { collectorid = port };
                files.patient.patientid = $"patient-{id}";
                files.scanfiles.Add(new ReportDownScanFileDto { filetitle = $"front page {id}", taskid = id });
                files.scanfiles.Add(new ReportDownScanFileDto { filetitle = $"temperature chart {id}", taskid = id });
                backEnd.UploadFiles(files);
                Console.WriteLine($"GetTaskData({id}): {backEnd.GetTaskData(id)}");
                backEnd.TaskCompleted(new TaskCompletedState(id, start, DateTime.Now));
            }
            backEnd.CancelTask(long.Parse(ids.Last()));
            int command;
            while ((command = backEnd.GetCommand()) != (int)CommandType.None) Console.WriteLine($"command: {(CommandType)command}");
            client.Unregister();
        }
    }// end of class
}
