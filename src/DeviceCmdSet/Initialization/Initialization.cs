/*
 * Provides device-level initialization queries: library and version information, and error text
 * lookup. The constructor stores the key handle and node id, and builds an InitializationAdvanced
 * with the same pair, exposed through Advanced. Each method calls VcsWrapper.Device and throws a
 * DeviceException when it returns zero.
 */
using EposCmd.Net.VcsWrapper;

namespace EposCmd.Net.DeviceCmdSet.Initialization
{
    /// <summary>
    /// The class contains functionality to access all available 
    /// commands to initialize the device level of the EPOS P2.
    /// </summary>
    public class Initialization : DeviceCommandGroup
    {
        private readonly InitializationAdvanced _advanced;

        public Initialization(int keyHandle, ushort nodeId)
        {
            KeyHandle = keyHandle;
            NodeId = nodeId;
            _advanced = new InitializationAdvanced(keyHandle, nodeId);
        }

        public InitializationAdvanced Advanced
        {
            get { return _advanced; }
        }

        /// <summary>
        /// Neither the key handle nor the node id is passed, so the result does not depend on which
        /// device this instance was created for.
        /// </summary>
        public void GetDriverInfo(ref string libraryName, ref string libraryVersion)
        {
            if (VcsWrapper.Device.VcsGetDriverInfo(ref libraryName, ref libraryVersion, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetDriverInfo failed!", ErrorCode);
            }
        }

        public void GetVersion(ref ushort hardwareVersion, ref ushort softwareVersion, ref ushort applicationNumber, ref ushort applicationVersion)
        {
            if (VcsWrapper.Device.VcsGetVersion(KeyHandle, NodeId, ref hardwareVersion, ref softwareVersion, ref applicationNumber, ref applicationVersion, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetVersion failed!", ErrorCode);
            }
        }

        /// <summary>
        /// Looks up text for a given error code value, limited by maxStrSize; like GetDriverInfo,
        /// it uses no handle or node.
        /// </summary>
        public void GetErrorInfo(uint errorCodeValue, ref string errorInfo, ushort maxStrSize)
        {
            if (VcsWrapper.Device.VcsGetErrorInfo(errorCodeValue, ref errorInfo, maxStrSize) == 0)
            {
                throw new DeviceException("VcsGetErrorInfo failed!", ErrorCode);
            }
        }
    }
}
