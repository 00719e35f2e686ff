/*
 * Turns the velocity window of one device node on or off through VcsWrapper.Device. A call that
 * returns 0 throws DeviceException with ErrorCode.
 */
using System;

namespace EposCmd.Net.DeviceCmdSet.Operation
{
    public class ProfileVelocityModeAdvanced : DeviceCommandGroup
    {
        public ProfileVelocityModeAdvanced(int keyHandle, UInt16 nodeId)
        {
            KeyHandle = keyHandle;
            NodeId = nodeId;
        }

        /// <summary>
        /// Both values are sent unchanged, and no local copy is kept; DisableVelocityWindow takes
        /// no arguments.
        /// </summary>
        public void EnableVelocityWindow(UInt32 velocityWindow, UInt16 velocityWindowTime)
        {
            if (VcsWrapper.Device.VcsEnableVelocityWindow(KeyHandle, NodeId, velocityWindow, velocityWindowTime, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsEnableVelocityWindow failed!", ErrorCode);
            }
        }

        public void DisableVelocityWindow()
        {
            if (VcsWrapper.Device.VcsDisableVelocityWindow(KeyHandle, NodeId, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsDisableVelocityWindow failed!", ErrorCode);
            }
        }
    }
}
