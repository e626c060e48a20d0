/*
 * Connects to objects that a .NET Remoting IPC server publishes. Call Register to open the unnamed
 * client channel, GetObject to get proxies, then Unregister.
 */
using System;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;

namespace IPCBridge
{
    public class IPCClient
    {
        string PortName;
        IpcChannel Channel;

        public IPCClient(string portName)
        {
            PortName = portName;
            Channel = new IpcChannel();
        }

        public void Register()
        {
            ChannelServices.RegisterChannel(Channel, false);
        }

        public T GetObject<T>(string objName)
        {
            return (T)Activator.GetObject(typeof(T), $"ipc://{PortName}/{objName}");
        }

        public void Unregister() 
        {
            ChannelServices.UnregisterChannel(Channel);
        }
    }// end of class
}// end of ns
