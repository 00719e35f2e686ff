/*
 * Tests the data recorder and raw CAN access of a device on node 1. The recorder is set up through
 * Setup, run through Status and read back twice, through Data and through the Advanced raw buffer,
 * and both paths must give the same bytes. While the recorder runs, each position change adds one
 * sample. The CAN tests send frames and read them back by COB-ID, including frames produced by NMT
 * services.
 */
using System;
using System.IO;
using EposCmd.Net;
using Xunit;

namespace EposCmd.Net.Tests
{
    public class RecorderAndCanTests : DeviceTest
    {
        [Fact]
        public void RecorderSamplesEachChangeAndGivesThemBackThroughDataAndAdvanced()
        {
            var recorder = Device.DataRecording;
            ushort period = 0, preceding = 0;
            Device.Operation.StateMachine.SetEnableState();

            recorder.Setup.SetRecorderParameter(10, 5);
            recorder.Setup.GetRecorderParameter(ref period, ref preceding);
            Assert.Equal((10, 5), (period, preceding));
            // The movement trigger is enabled and then removed again, so recording is started by
            // ForceTrigger below.
            recorder.Setup.EnableTrigger(EDataRecorderTriggerType.DrMovementStartTrigger);
            recorder.Setup.DisableAllTriggers();
            // The last argument is the sample size in bytes: channel 2 holds 4-byte positions,
            // which is why its vector for three samples is 12 bytes.
            recorder.Setup.ActivateChannel(1, 0x6078, 0, 2);
            recorder.Setup.ActivateChannel(2, 0x6064, 0, 4);
            recorder.Status.StartRecorder();
            recorder.Status.ForceTrigger();
            Assert.True(recorder.Status.IsRecorderRunning());
            Assert.True(recorder.Status.IsRecorderTriggered());
            // Each of the three moves adds one sample while recording.
            foreach (int target in new[] { 100, -200, 300 })
            {
                Device.Operation.ProfilePositionMode.MoveToPosition(target, true, true);
            }
            recorder.Status.StopRecorder();
            // This move comes after StopRecorder, so it adds no sample and the vector size stays
            // 3.
            Device.Operation.ProfilePositionMode.MoveToPosition(400, true, true);
            Assert.False(recorder.Status.IsRecorderRunning());

            uint size = 0;
            recorder.Data.ReadChannelVectorSize(ref size);
            Assert.Equal(3u, size);
            var vector = new byte[12];
            recorder.Data.ReadChannelDataVector(2, ref vector);
            Assert.Equal(new[] { 100, -200, 300 }, Positions(vector));

            var buffer = new byte[1024];
            uint read = 0;
            ushort start = 0, max = 0, recorded = 0;
            // ReadDataBuffer returns the raw buffer with its start, maximum and recorded counts,
            // which ExtractChannelDataVector needs to cut out channel 2.
            recorder.Advanced.ReadDataBuffer(ref buffer, (uint)buffer.Length, ref read, ref start, ref max, ref recorded);
            var extracted = new byte[12];
            recorder.Advanced.ExtractChannelDataVector(2, ref buffer, read, ref extracted, 12, start, max, recorded);
            Assert.Equal(vector, extracted);

            string file = Path.GetTempFileName();
            recorder.Data.ExportChannelDataToFile(file);
            Assert.Contains("channel 2 (0x6064/0): 100 -200 300", File.ReadAllText(file));
            File.Delete(file);
            // The dialog call is only checked not to throw.
            recorder.Data.ShowChannelDataDlg();
            recorder.Setup.DeactivateAllChannels();
            // Once all channels are deactivated, channel 2 no longer exists and reading it fails
            // with IndexError.
            Assert.Equal(StandIn.IndexError, StandIn.Fails(() => recorder.Data.ReadChannelDataVector(2, ref vector)));
        }

        [Fact]
        public void RecorderRefusesAnUnknownObjectAndATooSmallVector()
        {
            var recorder = Device.DataRecording;

            Assert.Equal(StandIn.ObjectError, StandIn.Fails(() => recorder.Setup.ActivateChannel(1, 0x2345, 0, 4)));
            recorder.Setup.ActivateChannel(1, 0x6064, 0, 4);
            recorder.Status.StartRecorder();
            Device.Operation.HomingMode.DefinePosition(5);
            var vector = new byte[3];
            // The one recorded sample of channel 1 takes 4 bytes, so a 3-byte vector is refused
            // with BufferError.
            Assert.Equal(StandIn.BufferError, StandIn.Fails(() => recorder.Data.ReadChannelDataVector(1, ref vector)));
        }

        [Fact]
        public void CanFramesAreReadBackAndRequestedByCobId()
        {
            var can = Device.LowLayer.Can;
            var data = new byte[3];

            can.SendCanFrame(0x181, 3, new byte[] { 1, 2, 3 });
            can.ReadCanFrame(0x181, 3, data, 100);
            Assert.Equal(new byte[] { 1, 2, 3 }, data);
            can.SendCanFrame(0x181, 2, new byte[] { 9, 8 });
            can.RequestCanFrame(0x181, 2, data);
            // Only the requested 2 bytes are written, so the third byte keeps the 3 from the
            // earlier read: {9, 8, 3}.
            Assert.Equal(new byte[] { 9, 8, 3 }, data);

            can.SendNmtService(ECommandSpecifier.NcStartRemoteNode);
            // The NMT service shows up as a two-byte frame on COB-ID 0.
            can.ReadCanFrame(0, 2, data, 100);
            Assert.Equal(new byte[] { 1, 1 }, data[..2]);
            can.RequestCanFrame(0x701, 1, data);
            // Reading the frame on COB-ID 0x701 after each NMT service shows its first byte change
            // from 0x05 to 0x7F.
            Assert.Equal(0x05, data[0]);
            can.SendNmtService(ECommandSpecifier.NcEnterPreOperational);
            can.RequestCanFrame(0x701, 1, data);
            Assert.Equal(0x7F, data[0]);
        }

        [Fact]
        public void CanReadWithNoFrameTimesOut()
        {
            var data = new byte[8];
            // Nothing was sent on this COB-ID in this connection, so both reading and requesting
            // time out.
            Assert.Equal(StandIn.TimeoutError, StandIn.Fails(() => Device.LowLayer.Can.ReadCanFrame(0x282, 8, data, 20)));
            Assert.Equal(StandIn.TimeoutError, StandIn.Fails(() => Device.LowLayer.Can.RequestCanFrame(0x282, 8, data)));
        }

        /// <summary>
        /// Splits a byte vector into 4-byte integers with BitConverter; the division drops any
        /// trailing bytes, and 12 bytes give 3 positions.
        /// </summary>
        private static int[] Positions(byte[] vector)
        {
            var positions = new int[vector.Length / 4];
            for (int i = 0; i < positions.Length; i++)
            {
                positions[i] = BitConverter.ToInt32(vector, i * 4);
            }
            return positions;
        }
    }
}
