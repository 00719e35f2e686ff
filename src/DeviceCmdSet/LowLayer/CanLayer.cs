/*
 * Sends, reads and requests raw CAN frames, and sends NMT services, through VcsWrapper.Device,
 * throwing a DeviceException with ErrorCode when a call returns zero. The three frame methods pass
 * only the key handle and address the frame by cobId. SendNmtService is the only method that also
 * passes the stored node id.
 */
using EposCmd.Net.VcsWrapper;

namespace EposCmd.Net.DeviceCmdSet.LowLayer
{
    /// <summary>
    /// The class contains functionality to access all available 
    /// CAN low layer commands of the EPOS P2.
    /// </summary>
    public class CanLayer : DeviceCommandGroup
    {
        public CanLayer(int keyHandle, ushort nodeId)
        {
            KeyHandle = keyHandle;
            NodeId = nodeId;
        }

        public void SendCanFrame(ushort cobId, ushort length, byte[] data)
        {
            if (VcsWrapper.Device.VcsSendCanFrame(KeyHandle, cobId, length, data, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsSendCanFrame failed!", ErrorCode);
            }
        }

        /// <summary>
        /// data is passed without ref, so the caller sees results only through writes into that
        /// same array; timeout goes to the wrapper unchanged.
        /// </summary>
        public void ReadCanFrame(ushort cobId, ushort length, byte[] data, uint timeout)
        {
            if (VcsWrapper.Device.VcsReadCanFrame(KeyHandle, cobId, length, data, timeout, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsReadCanFrame failed!", ErrorCode);
            }
        }

        public void RequestCanFrame(ushort cobId, ushort length, byte[] data)
        {
            if (VcsWrapper.Device.VcsRequestCanFrame(KeyHandle, cobId, length, data, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsRequestCanFrame failed!", ErrorCode);
            }
        }

        public void SendNmtService(ECommandSpecifier commandSpecifier)
        {
            if (VcsWrapper.Device.VcsSendNmtService(KeyHandle, NodeId, commandSpecifier, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsSendNmtService failed!", ErrorCode);
            }
        }
    }
}
