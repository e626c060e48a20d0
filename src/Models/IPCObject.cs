/*
 * Base for the object shared over IPC. As a MarshalByRefObject, calls made through a proxy run on
 * the hosting instance. It keeps a queue of pending commands and declares the remote calls for
 * logging, task completion, uploads, task creation and cancellation, heartbeats and task data.
 */
using System;
using System.Collections.Generic;

namespace IPCBridge.Models
{
    /*
    IPC公布方法
    1、 写日志方法
    2、 PC任务完成方法
    3、 返回指令类型
    4、 PC空闲
    */
    public abstract class IPCObject : MarshalByRefObject
    {
        protected volatile Queue<CommandType> Commands = new Queue<CommandType>();

        public void SetCommand(CommandType cmd) { lock (Commands) Commands.Enqueue(cmd); }

        public int GetCommand()
        {
            lock (Commands)
            {
                // An empty queue returns None (0) instead of blocking, so callers can poll.
                // Commands come out in the order SetCommand queued them.
                if (Commands.Count == 0) return (int)CommandType.None;
                else return (int)Commands.Dequeue();
            }
        }

        public abstract void Log(LogMessage msg);

        public abstract void TaskCompleted(TaskCompletedState completedState);

        public abstract void UploadBaseData(List<BasicData> data);

        public abstract void UploadFiles(ReportDownDto data);

        public abstract void CancelTask(long taskId);

        public abstract void CreateTask(string patientID);

        public abstract void HeartBeat();

        public abstract string GetTaskData(string collectid);
    }// end of class
}
