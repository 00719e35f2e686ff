/*
 * Calls the VcsWrapper.Device functions directly through the Driver alias, where a call returns 1
 * on success and 0 on failure and reports its error code through a ref parameter rather than by
 * throwing. The tests open a second connection under other names on node 2 and close it
 * themselves, either through VcsCloseDevice or by closing all devices. They cover sensor,
 * regulator, controller gain and unit settings, object access with store, restore, export and
 * import, the handle look-ups, and closing by a disposed DeviceManager.
 */
using System.IO;
using EposCmd.Net;
using Xunit;
using Driver = EposCmd.Net.VcsWrapper.Device;

namespace EposCmd.Net.Tests
{
    public class WrapperTests
    {
        private const ushort Node = 2;
        /// <summary>
        /// Shared error output for every call, checked right after calls expected to fail.
        /// </summary>
        private uint _error;

        /// <summary>
        /// Opens the second connection and returns its handle, ignoring the error code; a look-up
        /// with the same four names finds this handle.
        /// </summary>
        private static int Connect()
        {
            uint error = 0;
            return Driver.VcsOpenDevice("SimDrive2", "SimCAN", "SimRS232", "SimPort1", ref error);
        }

        [Fact]
        public void SensorRegulatorControllerAndUnitSettingsAreReadBack()
        {
            int h = Connect();
            ESensorType sensor = 0;
            uint resolution = 0;
            int inverted = 0, hallInverted = 0, ssiInverted = 0;
            ushort rate = 0, multi = 0, single = 0, special = 0, timeout = 0, powerup = 0;
            ushort p = 0, i = 0, d = 0, velocityFeedForward = 0, accelerationFeedForward = 0;
            ulong gain = 0;
            var dimension = EVelocityDimension.VdRpm;
            var notation = EVelocityNotation.VnStandard;

            // A return of 1 means the driver accepted the setting.
            Assert.Equal(1, Driver.VcsSetSensorType(h, Node, ESensorType.SnSsiAbsEncoder, ref _error));
            Driver.VcsGetSensorType(h, Node, ref sensor, ref _error);
            Assert.Equal(ESensorType.SnSsiAbsEncoder, sensor);
            Driver.VcsSetIncEncoderParameter(h, Node, 4096, 1, ref _error);
            Driver.VcsGetIncEncoderParameter(h, Node, ref resolution, ref inverted, ref _error);
            Assert.Equal((4096u, 1), (resolution, inverted));
            Driver.VcsSetHallSensorParameter(h, Node, 1, ref _error);
            Driver.VcsGetHallSensorParameter(h, Node, ref hallInverted, ref _error);
            Assert.Equal(1, hallInverted);
            Driver.VcsSetSsiAbsEncoderParameterEx(h, Node, 1000, 12, 13, 2, 1, 30, 40, ref _error);
            Driver.VcsGetSsiAbsEncoderParameterEx(h, Node, ref rate, ref multi, ref single, ref special, ref ssiInverted, ref timeout, ref powerup, ref _error);
            Assert.Equal((1000, 12, 13, 2, 1, 30, 40), (rate, multi, single, special, ssiInverted, timeout, powerup));
            // The plain SSI call overwrites the values set through the Ex call; the read-back
            // shows only its four values.
            Driver.VcsSetSsiAbsEncoderParameter(h, Node, 500, 10, 11, 0, ref _error);
            Driver.VcsGetSsiAbsEncoderParameter(h, Node, ref rate, ref multi, ref single, ref ssiInverted, ref _error);
            Assert.Equal((500, 10, 11, 0), (rate, multi, single, ssiInverted));

            Driver.VcsSetPositionRegulatorGain(h, Node, 11, 12, 13, ref _error);
            Driver.VcsGetPositionRegulatorGain(h, Node, ref p, ref i, ref d, ref _error);
            Assert.Equal((11, 12, 13), (p, i, d));
            Driver.VcsSetPositionRegulatorFeedForward(h, Node, 14, 15, ref _error);
            Driver.VcsGetPositionRegulatorFeedForward(h, Node, ref velocityFeedForward, ref accelerationFeedForward, ref _error);
            Assert.Equal((14, 15), (velocityFeedForward, accelerationFeedForward));
            Driver.VcsSetVelocityRegulatorGain(h, Node, 21, 22, ref _error);
            Driver.VcsGetVelocityRegulatorGain(h, Node, ref p, ref i, ref _error);
            Assert.Equal((21, 22), (p, i));
            Driver.VcsSetVelocityRegulatorFeedForward(h, Node, 23, 24, ref _error);
            Driver.VcsGetVelocityRegulatorFeedForward(h, Node, ref velocityFeedForward, ref accelerationFeedForward, ref _error);
            Assert.Equal((23, 24), (velocityFeedForward, accelerationFeedForward));
            Driver.VcsSetCurrentRegulatorGain(h, Node, 31, 32, ref _error);
            Driver.VcsGetCurrentRegulatorGain(h, Node, ref p, ref i, ref _error);
            Assert.Equal((31, 32), (p, i));

            // The gain is 64-bit, and this value needs more than 32 bits yet comes back unchanged.
            Driver.VcsSetControllerGain(h, Node, EController.EcPositionController, EGain.EgDGain, 0x123456789AUL, ref _error);
            Driver.VcsGetControllerGain(h, Node, EController.EcPositionController, EGain.EgDGain, ref gain, ref _error);
            Assert.Equal(0x123456789AUL, gain);
            // A controller cast into the enum is rejected: the call returns 0 and sets ParamError.
            Assert.Equal(0, Driver.VcsSetControllerGain(h, Node, (EController)7, EGain.EgPGain, 1, ref _error));
            Assert.Equal(StandIn.ParamError, _error);

            Driver.VcsSetVelocityUnits(h, Node, EVelocityDimension.VdRps, EVelocityNotation.VnMilli, ref _error);
            Driver.VcsGetVelocityUnits(h, Node, ref dimension, ref notation, ref _error);
            Assert.Equal((EVelocityDimension.VdRps, EVelocityNotation.VnMilli), (dimension, notation));
            Driver.VcsCloseDevice(h, ref _error);
        }

        [Fact]
        public void ObjectsAndParameterSetsAreKeptStoredAndExported()
        {
            int h = Connect();
            uint count = 0, limit = 0;
            var data = new byte[4];

            Driver.VcsSetObject(h, Node, 0x2000, 1, new byte[] { 0xAB, 0xCD }, 2, ref count, ref _error);
            // The buffer holds 4 bytes, but count reports the 2 bytes that were written.
            Driver.VcsGetObject(h, Node, 0x2000, 1, data, 4, ref count, ref _error);
            Assert.Equal((2u, (byte)0xAB, (byte)0xCD), (count, data[0], data[1]));
            Driver.VcsDefinePosition(h, Node, -1234, ref _error);
            // Reading object 0x6064 sub 0 gives back the position set by VcsDefinePosition as a
            // 4-byte integer.
            Driver.VcsGetObject(h, Node, 0x6064, 0, data, 4, ref count, ref _error);
            Assert.Equal(-1234, System.BitConverter.ToInt32(data, 0));
            // Subindex 2 was never written, so reading it fails with ObjectError.
            Assert.Equal(0, Driver.VcsGetObject(h, Node, 0x2000, 2, data, 4, ref count, ref _error));
            Assert.Equal(StandIn.ObjectError, _error);

            Driver.VcsSetMaxFollowingError(h, Node, 111, ref _error);
            Driver.VcsStore(h, Node, ref _error);
            Driver.VcsSetMaxFollowingError(h, Node, 222, ref _error);
            // Restore brings back the stored 111 and discards the 222 set after Store.
            Driver.VcsRestore(h, Node, ref _error);
            Driver.VcsGetMaxFollowingError(h, Node, ref limit, ref _error);
            Assert.Equal(111u, limit);

            string file = Path.GetTempFileName();
            Assert.Equal(1, Driver.VcsExportParameter(h, Node, file, "", "tester", "before", 0, 0, ref _error));
            Driver.VcsSetMaxFollowingError(h, Node, 333, ref _error);
            // Importing the exported file restores 111 over the 333 set after the export.
            Assert.Equal(1, Driver.VcsImportParameter(h, Node, file, 0, 0, ref _error));
            Driver.VcsGetMaxFollowingError(h, Node, ref limit, ref _error);
            Assert.Equal(111u, limit);
            File.Delete(file);
            // The file has been deleted, so the import fails with FileError.
            Assert.Equal(0, Driver.VcsImportParameter(h, Node, file, 0, 0, ref _error));
            Assert.Equal(StandIn.FileError, _error);
            Driver.VcsCloseDevice(h, ref _error);
        }

        [Fact]
        public void ConnectionLookUpsFindAndCloseHandles()
        {
            int h = 0, found = 0, sub = 0;
            string device = null, stack = null, iface = null, port = null;
            // size is passed in as 32 for the look-ups that follow.
            ushort size = 32, node = 0;
            uint baudrate = 0, timeout = 0;

            // The search without a dialog fills h with a handle and reports the names of the
            // StandIn constants, 1000000 baud, timeout 500 and node 1.
            Assert.Equal(1, Driver.VcsFindDeviceCommunicationSettings(ref h, ref device, ref stack, ref iface, ref port, ref size,
                ref baudrate, ref timeout, ref node, EDialogMode.DmNoDialog, ref _error));
            Assert.Equal((StandIn.DeviceName, StandIn.ProtocolStack, StandIn.Interface, StandIn.Port, 1000000u, 500u, (ushort)1),
                (device, stack, iface, port, baudrate, timeout, node));
            int other = Connect();
            Driver.VcsGetKeyHandle("SimDrive2", "SimCAN", "SimRS232", "SimPort1", ref found, ref _error);
            Assert.Equal(other, found);

            // The sub-device found through h gets its own handle, different from h.
            Assert.Equal(1, Driver.VcsFindSubDeviceCommunicationSettings(h, ref sub, ref device, ref stack, size, ref baudrate,
                ref node, EDialogMode.DmNoDialog, ref _error));
            Assert.NotEqual(h, sub);
            // A sub-device handle cannot be closed as a device; VcsCloseSubDevice closes it once,
            // and a second close fails with HandleError.
            Assert.Equal(0, Driver.VcsCloseDevice(sub, ref _error));
            Assert.Equal(1, Driver.VcsCloseSubDevice(sub, ref _error));
            Assert.Equal(0, Driver.VcsCloseSubDevice(sub, ref _error));
            Assert.Equal(StandIn.HandleError, _error);

            // Closing all devices invalidates both h and the handle from Connect, so the calls
            // that follow fail.
            Assert.Equal(1, Driver.VcsCloseAllDevices(ref _error));
            Assert.Equal(0, Driver.VcsGetProtocolStackSettings(h, ref baudrate, ref timeout, ref _error));
            Assert.Equal(0, Driver.VcsGetKeyHandle("SimDrive2", "SimCAN", "SimRS232", "SimPort1", ref found, ref _error));
        }

        [Fact]
        public void LastManagerDisposedClosesWhatTheDriverStillHolds()
        {
            var manager = StandIn.Open();
            int h = Connect();
            uint baudrate = 0, timeout = 0;

            // Disposing the manager also closes the handle opened directly through Connect, so
            // using it fails with HandleError.
            manager.Dispose();
            Assert.Equal(0, Driver.VcsGetProtocolStackSettings(h, ref baudrate, ref timeout, ref _error));
            Assert.Equal(StandIn.HandleError, _error);
        }
    }
}
