/*
 * Wraps the recorder's channel-data reads, dialog and file export over Device. Each method returns
 * true when the native result is nonzero and passes the inherited ErrorCode by reference so the
 * native call can report why a false result happened.
 */
namespace EposCmd.Net.Vcs.Helper.DataRecorder
{
	using EposCmd.Net.VcsWrapper;
	
	internal class Data : ErrorHandling
    {
        public bool VcsReadChannelVectorSize(int keyHandle, ushort nodeId, ref uint vectorSize)
        {
            return Device.VcsReadChannelVectorSize(keyHandle, nodeId, ref vectorSize, ref ErrorCode) != 0;
        
        }

        /// <summary>
        /// channelNumber is a byte, so channels are addressed as 0 to 255 at this layer; the vector
        /// comes back through the ref array.
        /// </summary>
        public bool VcsReadChannelDataVector(int keyHandle, ushort nodeId, byte channelNumber, ref byte[] dataVectorBuffer)
        {
            return Device.VcsReadChannelDataVector(keyHandle, nodeId, channelNumber, ref dataVectorBuffer, ref ErrorCode) != 0;
        
        }

        public bool VcsShowChannelDataDlg(int keyHandle, ushort nodeId)
        {
            return Device.VcsShowChannelDataDlg(keyHandle, nodeId, ref ErrorCode) != 0;
        }

        public bool VcsExportChannelDataToFile(int keyHandle, ushort nodeId, string fileName)
        {
            return Device.VcsExportChannelDataToFile(keyHandle, nodeId, fileName, ref ErrorCode) != 0;
        }
    }
}
