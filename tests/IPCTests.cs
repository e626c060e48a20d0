/*
 * Tests IPCBridge across two AppDomains. Each test serves a RecordingObject under a fresh port
 * name in the test's domain, runs collector calls in a second domain through an IPCClient, and
 * checks what the object recorded or what the calls returned. Collect carries the port in and the
 * result out through AppDomain data, and it registers and unregisters the client around each batch
 * of calls. One test checks the command queue with two threads and no remoting.
 */
using IPCBridge.Models;
using System;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace IPCBridge.Tests
{
    // The caller's IPCObject: records what each call brings.
    public class RecordingObject : IPCObject
    {
        /// <summary>
        /// The list is static because RegisterObject takes only a type, so the test holds no
        /// instance. Every RecordingObject in this domain adds to this one list, which the
        /// constructor clears before each test.
        /// </summary>
        public static readonly List<object> Received = new List<object>();

        public override void Log(LogMessage msg) => Received.Add(msg);

        public override void TaskCompleted(TaskCompletedState completedState) => Received.Add(completedState);

        public override void UploadBaseData(List<BasicData> data) => Received.Add(data);

        public override void UploadFiles(ReportDownDto data) => Received.Add(data);

        public override void CancelTask(long taskId) => Received.Add(taskId);

        public override void CreateTask(string patientID) => Received.Add(patientID);

        public override void HeartBeat() => Received.Add("HeartBeat");

        public override string GetTaskData(string collectid) => "data of " + collectid;
    }// end of class

    // The back end serves in the test's own AppDomain; the collector's calls run in an AppDomain of their own.
    public class IPCTests : IDisposable
    {
        /// <summary>
        /// Created once and shared by all tests. ApplicationBase points at the test's own folder so
        /// that the new domain can load these assemblies.
        /// </summary>
        static readonly AppDomain CollectorDomain = AppDomain.CreateDomain("collector", null,
            new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });

        // set in the collector's AppDomain
        static IPCClient client;
        /// <summary>
        /// Static fields exist once per AppDomain, so Connect fills the collector domain's copies
        /// while the test domain's copies stay null. Only delegates run through DoCallBack use
        /// these fields.
        /// </summary>
        static IPCObject remote;

        /// <summary>
        /// A new GUID per test, in N format with no hyphens, keeps each test's channel apart. The
        /// port also serves as the object's name.
        /// </summary>
        readonly string port = "ipcbridge-test-" + Guid.NewGuid().ToString("N");
        readonly IPCServer server;
        bool closed;

        public IPCTests()
        {
            RecordingObject.Received.Clear();
            server = new IPCServer(port);
            server.Register();
            server.RegisterObject<RecordingObject>(port);
        }

        public void Dispose()
        {
            // Skipped when the test has already unregistered the server itself.
            if (!closed) server.Unregister();
        }

        // Connects an IPCClient in the collector's AppDomain, runs calls there, unregisters; returns what they stored.
        object Collect(CrossAppDomainDelegate calls)
        {
            CollectorDomain.SetData("port", port);
            // Cleared so that a batch which never calls Result returns null rather than an earlier
            // value.
            CollectorDomain.SetData("result", null);
            CollectorDomain.DoCallBack(Connect);
            try
            {
                CollectorDomain.DoCallBack(calls);
                // Values held by another domain come back here as copies, which is why Result
                // stores serializable strings and arrays.
                return CollectorDomain.GetData("result");
            }
            finally
            {
                // Runs even when the calls throw, so the client's channel is freed and the next
                // Connect can register again.
                CollectorDomain.DoCallBack(() => client.Unregister());
            }
        }

        static void Connect()
        {
            string portName = (string)AppDomain.CurrentDomain.GetData("port");
            client = new IPCClient(portName);
            client.Register();
            remote = client.GetObject<IPCObject>(portName);
        }

        static void Result(object value) => AppDomain.CurrentDomain.SetData("result", value);

        [Fact]
        public void RegisterObject_publishes_each_name()
        {
            server.RegisterObject<RecordingObject>("second");

            Assert.Equal(new[] { port, "second" }, server.ObjsName);
            var answers = (string[])Collect(() => Result(new[] {
                remote.GetTaskData("1"), client.GetObject<IPCObject>("second").GetTaskData("2") }));
            Assert.Equal(new[] { "data of 1", "data of 2" }, answers);
        }

        [Fact]
        public void Client_calls_run_in_the_server_object_with_the_models_by_value()
        {
            string answer = (string)Collect(() =>
            {
                remote.Log(new LogMessage("scan started") { taskId = 7 });
                remote.TaskCompleted(new TaskCompletedState("7", new DateTime(2026, 1, 1, 8, 0, 0), new DateTime(2026, 1, 1, 8, 0, 2)));
                remote.UploadBaseData(new List<BasicData> { new BasicData { jzh = "J1", name = "Li" }, new BasicData { jzh = "J2" } });
                var files = new ReportDownDto { collectorid = "C1" };
                files.patient.jzh = "J1";
                files.scanfiles.Add(new ReportDownScanFileDto { filetitle = "front page", filetype = 2 });
                remote.UploadFiles(files);
                // 9000000000 exceeds int.MaxValue (2147483647), so the recorded value shows that
                // the long arrived whole.
                remote.CancelTask(9000000000L);
                remote.CreateTask("P1");
                remote.HeartBeat();
                Result(remote.GetTaskData("C1"));
            });

            Assert.Equal("data of C1", answer);
            var got = RecordingObject.Received;
            // The count is seven, not eight, because GetTaskData records nothing. Each model below
            // is then checked field by field, which shows that the client's values were copied
            // across.
            Assert.Equal(7, got.Count);
            var log = Assert.IsType<LogMessage>(got[0]);
            Assert.Equal("scan started", log.description);
            Assert.Equal(7, log.taskId);
            var done = Assert.IsType<TaskCompletedState>(got[1]);
            Assert.Equal("7", done.taskId);
            // Start and end are two seconds apart, which gives a consumingTime of 2000
            // milliseconds.
            Assert.Equal(2000, done.consumingTime);
            var rows = Assert.IsType<List<BasicData>>(got[2]);
            Assert.Equal(new[] { "J1", "J2" }, rows.ConvertAll(r => r.jzh));
            Assert.Equal("Li", rows[0].name);
            var report = Assert.IsType<ReportDownDto>(got[3]);
            Assert.Equal("C1", report.collectorid);
            Assert.Equal("J1", report.patient.jzh);
            Assert.Equal("front page", Assert.Single(report.scanfiles).filetitle);
            Assert.Equal(2, report.scanfiles[0].filetype);
            Assert.Equal(new object[] { 9000000000L, "P1", "HeartBeat" }, got.GetRange(4, 3));
        }

        [Fact]
        public void Commands_queued_by_the_back_end_reach_the_client_in_order()
        {
            IPCObject own = server.GetObject<IPCObject>(port);
            own.SetCommand(CommandType.Shutdown);
            own.SetCommand(CommandType.Reboot);

            var commands = (int[])Collect(() => Result(new[] { remote.GetCommand(), remote.GetCommand(), remote.GetCommand() }));

            // Shutdown and Reboot come out in the order they were set, and the third call finds
            // the queue empty and gets None.
            Assert.Equal(new[] { (int)CommandType.Shutdown, (int)CommandType.Reboot, (int)CommandType.None }, commands);
        }

        [Fact]
        public void Commands_queued_while_two_clients_poll_are_each_taken_once()
        {
            // remoting runs each client's call on a pool thread; these threads call the served object alike
            IPCObject own = new RecordingObject();
            const int count = 100000;
            int taken = 0;
            bool queued = false;
            // There are three parties here: both pollers and this thread start together, so
            // polling overlaps the queuing from the first command.
            Barrier start = new Barrier(3);
            // Each poller keeps taking commands until queuing has ended. Volatile makes the flag
            // written by this thread visible to the polling threads.
            Action poll = () => { start.SignalAndWait(); while (!Volatile.Read(ref queued)) if (own.GetCommand() != (int)CommandType.None) Interlocked.Increment(ref taken); };

            Task[] pollers = { Task.Run(poll), Task.Run(poll) };
            start.SignalAndWait();
            try { for (int i = 0; i < count; i++) own.SetCommand(CommandType.Reboot); }
            finally { Volatile.Write(ref queued, true); }
            Task.WaitAll(pollers);
            // Commands left over after the pollers stopped are drained here, and the bound of
            // count keeps the loop finite. taken equals count only if no command was lost or taken
            // twice.
            for (int i = 0; i < count && own.GetCommand() != (int)CommandType.None; i++) taken++;

            Assert.Equal(count, taken);
        }

        [Fact]
        public void Once_the_server_unregisters_a_client_call_fails()
        {
            // twice, so that the second Register proves the client's Unregister freed its channel
            Collect(() => remote.HeartBeat());
            Collect(() => remote.HeartBeat());
            Assert.Equal(2, RecordingObject.Received.Count);

            server.Unregister();
            closed = true;

            Assert.Throws<RemotingException>(() => Collect(() => remote.HeartBeat()));
            // The count is unchanged, so the failed call never ran in the recording object.
            Assert.Equal(2, RecordingObject.Received.Count);
        }
    }// end of class
}
