/*
 * Exercises DeviceManager connection handling: opening by names or with the parameterless
 * constructor, the baudrate, timeout and gateway-baudrate properties, disposal, and devices and
 * sub-devices whose handles end with the manager. Failures are checked in two ways. Constructors,
 * properties and GetErrorInfo throw DeviceException, while device calls are checked through the
 * error code returned by StandIn.Fails. Each test opens its own manager and disposes of it.
 */
using System;
using EposCmd.Net;
using Xunit;

namespace EposCmd.Net.Tests
{
    public class ConnectionTests
    {
        [Fact]
        public void ConnectsByNamesAndRefusesAnUnknownName()
        {
            using (var manager = StandIn.Open())
            {
                Assert.Equal(1000000u, manager.Baudrate);
            }

            // An unknown device name makes the constructor throw. The exception carries this fixed
            // message and NameError as its ErrorCode.
            var error = Assert.Throws<DeviceException>(() => new DeviceManager("NoSuchDrive", StandIn.ProtocolStack, StandIn.Interface, StandIn.Port));
            Assert.Equal("Connection failed!", error.Message);
            Assert.Equal(StandIn.NameError, error.ErrorCode);
        }

        [Fact]
        public void ConnectsByDialogToTheFirstEntries()
        {
            // The parameterless constructor connects without explicit names. The test expects it
            // to pick the first port, with 1000000 baud and a timeout of 500.
            using (var manager = new DeviceManager())
            {
                string name = null;
                manager.CreateDevice(1).Initialization.Advanced.GetPortName(ref name);
                Assert.Equal(StandIn.Port, name);
                Assert.Equal(1000000u, manager.Baudrate);
                Assert.Equal(500u, manager.Timeout);
            }
        }

        [Fact]
        public void ConnectionSettingsAreWrittenAndReadBack()
        {
            using (var manager = StandIn.Open())
            {
                manager.Baudrate = 250000;
                manager.Timeout = 750;
                manager.GatewayBaudrate = 115200;
                Assert.Equal(250000u, manager.Baudrate);
                Assert.Equal(750u, manager.Timeout);
                Assert.Equal(115200u, manager.GatewayBaudrate);

                // An unsupported baudrate is refused with ParamError, and the earlier 250000 stays
                // in place, so a failed write leaves the setting unchanged.
                Assert.Equal(StandIn.ParamError, StandIn.Fails(() => manager.Baudrate = 12345));
                Assert.Equal(250000u, manager.Baudrate);
            }
        }

        [Fact]
        public void DisposedManagerRefusesSettingsAndASecondDispose()
        {
            var manager = StandIn.Open();
            manager.Dispose();

            // After Dispose, the settings properties throw DeviceException with this message on
            // both get and set. A second Dispose throws ObjectDisposedException instead of being
            // ignored.
            Assert.Equal("Communication object not available!", Assert.Throws<DeviceException>(() => manager.Baudrate).Message);
            Assert.Equal("Communication object not available!", Assert.Throws<DeviceException>(() => manager.Timeout = 1).Message);
            Assert.Equal("Communication object not available!", Assert.Throws<DeviceException>(() => manager.GatewayBaudrate).Message);
            Assert.Throws<ObjectDisposedException>(() => manager.Dispose());
        }

        [Fact]
        public void CreatesDevicesAndSubDevicesAndDisposeClosesThem()
        {
            var manager = StandIn.Open();
            Device device = manager.CreateDevice(1);
            // Sub-devices can be opened by device and protocol-stack name plus node id, or by node
            // id alone. The by-id form is expected to use the default device name.
            Device named = manager.CreateSubDevice("SimDrive2", "SimCAN", 2);
            Device byDialog = manager.CreateSubDevice(3);
            string deviceName = null, stackName = null;

            named.Initialization.Advanced.GetDeviceName(ref deviceName);
            named.Initialization.Advanced.GetProtocolStackName(ref stackName);
            Assert.Equal("SimDrive2", deviceName);
            Assert.Equal("SimCAN", stackName);
            byDialog.Initialization.Advanced.GetDeviceName(ref deviceName);
            Assert.Equal(StandIn.DeviceName, deviceName);
            // Here an unknown device name yields null rather than an exception, unlike the
            // DeviceManager constructor.
            Assert.Null(manager.CreateSubDevice("NoSuchDrive", "SimCAN", 4));

            // Disposing of the manager closes the devices it created. Their calls then fail with
            // HandleError, and creating another sub-device returns null.
            manager.Dispose();
            Assert.Equal(StandIn.HandleError, StandIn.Fails(() => device.Operation.StateMachine.GetState()));
            Assert.Equal(StandIn.HandleError, StandIn.Fails(() => named.Initialization.Advanced.GetDeviceName(ref deviceName)));
            Assert.Null(manager.CreateSubDevice(5));
        }

        [Fact]
        public void InitializationGivesDriverVersionAndErrorTexts()
        {
            using (var manager = StandIn.Open())
            {
                var initialization = manager.CreateDevice(1).Initialization;
                string libraryName = null, libraryVersion = null, errorInfo = null;
                ushort hardware = 0, software = 0, applicationNumber = 0, applicationVersion = 0;

                initialization.GetDriverInfo(ref libraryName, ref libraryVersion);
                Assert.Equal("libEposCmd.so (stand-in)", libraryName);
                Assert.Equal("1.0.0", libraryVersion);

                initialization.GetVersion(ref hardware, ref software, ref applicationNumber, ref applicationVersion);
                Assert.Equal(new ushort[] { 0x0A10, 0x0B20, 0x0C30, 0x0D40 }, new[] { hardware, software, applicationNumber, applicationVersion });

                // A known error code is turned into its text, with 100 as the third argument. An
                // unknown code such as 42 throws DeviceException.
                initialization.GetErrorInfo(StandIn.HandleError, ref errorInfo, 100);
                Assert.Equal("Handle not open", errorInfo);
                Assert.Throws<DeviceException>(() => initialization.GetErrorInfo(42, ref errorInfo, 100));
            }
        }

        [Fact]
        public void AdvancedInitializationListsNamesAndTheConnectionsNames()
        {
            using (var manager = StandIn.Open())
            {
                var advanced = manager.CreateDevice(1).Initialization.Advanced;
                string name = null;
                uint baudrate = 0;
                int end = -1;

                // Selection lists are indexed from 0. Here end comes back 0 for index 0 and 1 for
                // index 1, the last device name; it starts at -1 so a value left untouched is
                // caught. Index 2 lies past the list and fails with IndexError.
                advanced.GetDeviceNameSelection(0, ref name, ref end);
                Assert.Equal((StandIn.DeviceName, 0), (name, end));
                advanced.GetDeviceNameSelection(1, ref name, ref end);
                Assert.Equal(("SimDrive2", 1), (name, end));
                Assert.Equal(StandIn.IndexError, StandIn.Fails(() => advanced.GetDeviceNameSelection(2, ref name, ref end)));

                // Each narrower list is selected by the names above it: stacks by device,
                // interfaces by device and stack, ports and baudrates by all of these. An unknown
                // device name fails with NameError.
                advanced.GetProtocolStackNameSelection(StandIn.DeviceName, 1, ref name, ref end);
                Assert.Equal("SimCAN", name);
                advanced.GetInterfaceNameSelection(StandIn.DeviceName, StandIn.ProtocolStack, 1, ref name, ref end);
                Assert.Equal("SimRS232", name);
                advanced.GetPortNameSelection(StandIn.DeviceName, StandIn.ProtocolStack, StandIn.Interface, 0, ref name, ref end);
                Assert.Equal(StandIn.Port, name);
                // Index 3 of the baudrate list is 115200 and is also the last entry, so end comes
                // back 1.
                advanced.GetBaudrateSelection(StandIn.DeviceName, StandIn.ProtocolStack, StandIn.Interface, StandIn.Port, 3, ref baudrate, ref end);
                Assert.Equal((115200u, 1), (baudrate, end));
                Assert.Equal(StandIn.NameError, StandIn.Fails(() => advanced.GetProtocolStackNameSelection("NoSuchDrive", 0, ref name, ref end)));

                advanced.GetInterfaceName(ref name);
                Assert.Equal(StandIn.Interface, name);
                advanced.GetPortName(ref name);
                Assert.Equal(StandIn.Port, name);

                // The helper is built without any manager or device and reports success as a bool.
                // It is expected to return the same stack, interface and port names as the device
                // calls above.
                var helper = new Vcs.Helper.Initialization.Advanced();
                string stack = null, itf = null, port = null;
                Assert.True(helper.VcsGetProtocolStackNameSelection(StandIn.DeviceName, 1, ref stack, ref end));
                Assert.True(helper.VcsGetInterfaceNameSelection(StandIn.DeviceName, StandIn.ProtocolStack, 1, ref itf, ref end));
                Assert.True(helper.VcsGetPortNameSelection(StandIn.DeviceName, StandIn.ProtocolStack, StandIn.Interface, 0, ref port, ref end));
                Assert.Equal(("SimCAN", "SimRS232", StandIn.Port), (stack, itf, port));
            }
        }
    }
}
