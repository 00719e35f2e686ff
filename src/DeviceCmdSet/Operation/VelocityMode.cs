/*
 * Activates velocity mode on one device node and writes or reads its velocity setpoint, with
 * further commands reached through Advanced. Each call goes to VcsWrapper.Device and throws
 * DeviceException with ErrorCode when it returns 0.
 */
using System;

namespace EposCmd.Net.DeviceCmdSet.Operation
{
    public class VelocityMode : DeviceCommandGroup
    {
        /// <summary>
        /// Built once in the constructor with the same handle and node id, so Advanced targets this
        /// node.
        /// </summary>
        private readonly VelocityModeAdvanced _velocityModeAdvanced;

        public VelocityMode(int keyHandle, UInt16 nodeId)
        {
            KeyHandle = keyHandle;
            NodeId = nodeId;
            _velocityModeAdvanced = new VelocityModeAdvanced(keyHandle, nodeId);
        }

        public VelocityModeAdvanced Advanced
        {
            get { return _velocityModeAdvanced; }
        }

        public void ActivateVelocityMode()
        {
            if (VcsWrapper.Device.VcsActivateVelocityMode(KeyHandle, NodeId, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsActivateVelocityMode failed!", ErrorCode);
            }
        }

        public void SetVelocityMust(Int32 velocityMust)
        {
            if (VcsWrapper.Device.VcsSetVelocityMust(KeyHandle, NodeId, velocityMust, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsSetVelocityMust failed!", ErrorCode);
            }
        }

        /// <summary>
        /// The setpoint comes back through the ref argument as the same signed 32-bit value that
        /// SetVelocityMust sends.
        /// </summary>
        public void GetVelocityMust(ref int velocityMust)
        {
            if (VcsWrapper.Device.VcsGetVelocityMust(KeyHandle, NodeId, ref velocityMust, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetVelocityMust failed!", ErrorCode);
            }
        }
    }
}
