/*
 * Forwards low-level recorder buffer calls to Device, turning any nonzero native result into true
 * and passing the inherited ErrorCode field by reference so the native call can report a reason.
 * VcsReadDataBuffer returns a raw buffer together with its start offset and sample counts, and
 * VcsExtractChannelDataVector takes those same values as plain inputs to pull one channel's vector
 * out of that buffer.
 */
namespace EposCmd.Net.Vcs.Helper.DataRecorder
{
	using EposCmd.Net.VcsWrapper;
	
	internal class Advanced : ErrorHandling
    {
        public bool VcsReadDataBuffer(int keyHandle, ushort nodeId, ref byte[] dataBuffer, uint bufferSizeToRead, ref uint bufferSizeRead, ref ushort vectorStartOffset, ref ushort maxNbOfSamples, ref ushort numberOfRecordedSamples)
        {
            return Device.VcsReadDataBuffer(keyHandle, nodeId, ref dataBuffer, bufferSizeToRead, ref bufferSizeRead, ref vectorStartOffset, ref maxNbOfSamples, ref numberOfRecordedSamples, ref ErrorCode) != 0;
        
        }

        /// <summary>
        /// Unlike VcsReadDataBuffer, the offset and sample counts here are passed by value, so this
        /// call cannot change them; only dataBuffer and dataVectorBuffer are ref.
        /// </summary>
        public bool VcsExtractChannelDataVector(int keyHandle, ushort nodeId, byte channelNumber, ref byte[] dataBuffer, uint bufferSize, ref byte[] dataVectorBuffer, uint vectorBufferSize, ushort vectorStartOffset, ushort maxNbOfSamples, ushort numberOfRecordedSamples)
        {
            return Device.VcsExtractChannelDataVector(keyHandle, nodeId, channelNumber, ref dataBuffer, bufferSize, ref dataVectorBuffer, vectorBufferSize, vectorStartOffset, maxNbOfSamples, numberOfRecordedSamples, ref ErrorCode) != 0;
        }
    }
}
