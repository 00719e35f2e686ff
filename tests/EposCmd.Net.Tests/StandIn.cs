using System;
using EposCmd.Net;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EposCmd.Net.Tests
{
    /// <summary>
    /// Names and error codes of the native stand-in in stubs/EposCmd.
    /// </summary>
    internal static class StandIn
    {
        public const string DeviceName = "SimDrive";
        public const string ProtocolStack = "SimSerial";
        public const string Interface = "SimUSB";
        public const string Port = "SimPort0";

        public const uint NameError = 0x10000001;
        public const uint HandleError = 0x10000002;
        public const uint ParamError = 0x10000003;
        public const uint StateError = 0x10000004;
        public const uint TimeoutError = 0x10000005;
        public const uint ObjectError = 0x10000006;
        public const uint IndexError = 0x10000007;
        public const uint BufferError = 0x10000008;
        public const uint FileError = 0x10000009;

        public static DeviceManager Open()
        {
            return new DeviceManager(DeviceName, ProtocolStack, Interface, Port);
        }

        /// <summary>
        /// Runs the call and returns the driver's code of the DeviceException it must throw.
        /// </summary>
        public static uint Fails(Action call)
        {
            return Assert.Throws<DeviceException>(call).ErrorCode;
        }
    }

    /// <summary>
    /// A test with its own connection and node 1, closed after the test.
    /// </summary>
    public abstract class DeviceTest : IDisposable
    {
        protected readonly DeviceManager Manager = StandIn.Open();
        protected readonly Device Device;

        protected DeviceTest()
        {
            Device = Manager.CreateDevice(1);
        }

        public void Dispose()
        {
            Manager.Dispose();
        }
    }
}
