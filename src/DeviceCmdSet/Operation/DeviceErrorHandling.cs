/*
 * Reads the device's error list for one handle and node ID: one call gets the number of entries,
 * the other fetches a single entry's code; both throw DeviceException on a zero return.
 */
namespace EposCmd.Net.DeviceCmdSet.Operation
{
    public class DeviceErrorHandling : DeviceCommandGroup
    {
        public DeviceErrorHandling(int keyHandle, ushort nodeId)
        {
            KeyHandle = keyHandle;
            NodeId = nodeId;
        }

        public void GetNbOfDeviceError(ref byte deviceError)
        {
            if (VcsWrapper.Device.VcsGetNbOfDeviceError(KeyHandle, NodeId, ref deviceError, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetNbOfDeviceError failed!", ErrorCode);
            }
        }

        /// <summary>
        /// deviceErrorNumber selects the entry and is passed on unchecked; it is a byte, like the
        /// count returned by GetNbOfDeviceError.
        /// </summary>
        public void GetDeviceErrorCode(byte deviceErrorNumber, ref uint deviceErrorCode)
        {
            if (VcsWrapper.Device.VcsGetDeviceErrorCode(KeyHandle, NodeId, deviceErrorNumber, ref deviceErrorCode, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetDeviceErrorCode failed!", ErrorCode);
            }
        }
    }
}
