/*
 * Reads the raw recorder buffer of one node and extracts one channel from it through
 * VcsWrapper.Device, throwing a DeviceException with ErrorCode whenever the wrapper returns zero.
 * ReadDataBuffer returns an offset and two sample counts by reference. These have the same types
 * as the matching inputs of ExtractChannelDataVector, so a caller can read first and pass them on.
 */
using EposCmd.Net.VcsWrapper;

namespace EposCmd.Net.DeviceCmdSet.DataRecorder
{
    /// <summary>
    /// The class contains functionality to access the advanced
    /// commands to info data read out from the data recorder of EPOS P2.
    /// </summary>
    public class DataRecorderAdvanced : DeviceCommandGroup
    {
        public DataRecorderAdvanced(int keyHandle, ushort nodeId)
        {
            KeyHandle = keyHandle;
            NodeId = nodeId;
        }

        /// <summary>
        /// bufferSizeToRead is the amount asked for; bufferSizeRead reports the amount the wrapper
        /// produced.
        /// </summary>
        public void ReadDataBuffer(ref byte[] dataBuffer, uint bufferSizeToRead, ref uint bufferSizeRead, ref ushort vectorStartOffset, ref ushort maxNbOfSamples, ref ushort numberOfRecordedSamples)
        {
            if (VcsWrapper.Device.VcsReadDataBuffer(KeyHandle, NodeId, ref dataBuffer, bufferSizeToRead, ref bufferSizeRead, ref vectorStartOffset, ref maxNbOfSamples, ref numberOfRecordedSamples, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsReadDataBuffer failed!", ErrorCode);
            }
        }

        public void ExtractChannelDataVector(byte channelNumber, ref byte[] dataBuffer, uint bufferSize, ref byte[] dataVectorBuffer, uint vectorBufferSize, ushort vectorStartOffset, ushort maxNbOfSamples, ushort numberOfRecordedSamples)
        {
            if (VcsWrapper.Device.VcsExtractChannelDataVector(KeyHandle, NodeId, channelNumber, ref dataBuffer, bufferSize, ref dataVectorBuffer, vectorBufferSize, vectorStartOffset, maxNbOfSamples, numberOfRecordedSamples, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsExtractChannelDataVector failed!", ErrorCode);
            }
        }
    }
}
