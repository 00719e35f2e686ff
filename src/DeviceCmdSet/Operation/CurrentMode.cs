/*
 * Wraps the native current-mode commands for one device, identified by the key handle and node ID
 * stored in the constructor. Each method passes those two values and its arguments to
 * VcsWrapper.Device, which signals failure by returning 0. On failure the wrapper throws a
 * DeviceException carrying the error code that the native call wrote into the shared ErrorCode
 * field. The Ex variants pass the current set value as an int instead of a short.
 */
namespace EposCmd.Net.DeviceCmdSet.Operation
{
    public class CurrentMode : DeviceCommandGroup
    {
        private readonly CurrentModeAdvanced _currentModeAdvanced;

        public CurrentMode(int keyHandle, ushort nodeId)
        {
            KeyHandle = keyHandle;
            NodeId = nodeId;
            // The advanced group is built once here with the same handle and node, so both objects
            // address the same device for their lifetime.
            _currentModeAdvanced = new CurrentModeAdvanced(keyHandle, nodeId);
        }

        public CurrentModeAdvanced Advanced
        {
            get { return _currentModeAdvanced; }
        }

        public void ActivateCurrentMode()
        {
            if (VcsWrapper.Device.VcsActivateCurrentMode(KeyHandle, NodeId, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsActivateCurrentMode failed!", ErrorCode);
            }
        }

        public void SetCurrentMust(short currentMust)
        {
            if (VcsWrapper.Device.VcsSetCurrentMust(KeyHandle, NodeId, currentMust, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsSetCurrentMust failed!", ErrorCode);
            }
        }

        public void SetCurrentMustEx(int currentMust)
        {
            if (VcsWrapper.Device.VcsSetCurrentMustEx(KeyHandle, NodeId, currentMust, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsSetCurrentMustEx failed!", ErrorCode);
            }
        }

        /// <summary>
        /// The result reaches the caller only through the ref argument; a zero return throws before
        /// the caller can use it.
        /// </summary>
        public void GetCurrentMust(ref short currentMust)
        {
            if (VcsWrapper.Device.VcsGetCurrentMust(KeyHandle, NodeId, ref currentMust, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetCurrentMust failed!", ErrorCode);
            }
        }

        public void GetCurrentMustEx(ref int currentMust)
        {
            if (VcsWrapper.Device.VcsGetCurrentMustEx(KeyHandle, NodeId, ref currentMust, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetCurrentMustEx failed!", ErrorCode);
            }
        }
    }
}
