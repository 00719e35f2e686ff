namespace EposCmd.Net.DeviceCmdSet.DataRecorder.Command
{
    /// <summary>
    /// The class contains the commands that read out the recorded data.
    /// </summary>
    public class Data : DeviceCommandGroup
    {
        public Data(int keyHandle, ushort nodeId)
        {
            KeyHandle = keyHandle;
            NodeId = nodeId;
        }

        /// <summary>
        /// vectorSize is the number of samples in each channel's vector.
        /// </summary>
        public void ReadChannelVectorSize(ref uint vectorSize)
        {
            if (VcsWrapper.Device.VcsReadChannelVectorSize(KeyHandle, NodeId, ref vectorSize, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsReadChannelVectorSize failed!", ErrorCode);
            }
        }

        /// <summary>
        /// dataVectorBuffer must hold the vector size times the channel's object size.
        /// </summary>
        public void ReadChannelDataVector(byte channelNumber, ref byte[] dataVectorBuffer)
        {
            if (VcsWrapper.Device.VcsReadChannelDataVector(KeyHandle, NodeId, channelNumber, ref dataVectorBuffer, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsReadChannelDataVector failed!", ErrorCode);
            }
        }

        public void ShowChannelDataDlg()
        {
            if (VcsWrapper.Device.VcsShowChannelDataDlg(KeyHandle, NodeId, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsShowChannelDataDlg failed!", ErrorCode);
            }
        }

        public void ExportChannelDataToFile(string fileName)
        {
            if (VcsWrapper.Device.VcsExportChannelDataToFile(KeyHandle, NodeId, fileName, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsExportChannelDataToFile failed!", ErrorCode);
            }
        }
    }
}
