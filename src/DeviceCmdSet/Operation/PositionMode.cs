/*
 * Groups the plain position-mode commands for one device node. The analog-setpoint commands are
 * reached through an Advanced object built for the same node. PositionMode activates the mode and
 * writes or reads the position setpoint. PositionModeAdvanced activates and deactivates an analog
 * input as setpoint source, and enables or disables that setpoint. All calls go to
 * VcsWrapper.Device and throw DeviceException with ErrorCode on a 0 return.
 */
using System;

namespace EposCmd.Net.DeviceCmdSet.Operation
{
    public class PositionMode : DeviceCommandGroup
    {
        /// <summary>
        /// Created once in the constructor from the same handle and node id, so Advanced always
        /// addresses the same node as this object.
        /// </summary>
        private readonly PositionModeAdvanced _positionModeAdvanced;

        public PositionMode(int keyHandle, UInt16 nodeId)
        {
            KeyHandle = keyHandle;
            NodeId = nodeId;
            _positionModeAdvanced = new PositionModeAdvanced(keyHandle, nodeId);
        }

        public PositionModeAdvanced Advanced
        {
            get { return _positionModeAdvanced; }
        }

        public void ActivatePositionMode()
        {
            if (VcsWrapper.Device.VcsActivatePositionMode(KeyHandle, NodeId, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsActivatePositionMode failed!", ErrorCode);
            }
        }

        public void SetPositionMust(Int32 positionMust)
        {
            if (VcsWrapper.Device.VcsSetPositionMust(KeyHandle, NodeId, positionMust, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsSetPositionMust failed!", ErrorCode);
            }
        }

        /// <summary>
        /// Returns through a ref argument, and the result is only meaningful when no exception is
        /// thrown.
        /// </summary>
        public void GetPositionMust(ref Int32 positionMust)
        {
            if (VcsWrapper.Device.VcsGetPositionMust(KeyHandle, NodeId, ref positionMust, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetPositionMust failed!", ErrorCode);
            }
        }
    }

    public class PositionModeAdvanced : DeviceCommandGroup
    {
        public PositionModeAdvanced(int keyHandle, UInt16 nodeId)
        {
            KeyHandle = keyHandle;
            NodeId = nodeId;
        }

        /// <summary>
        /// Scaling and offset are forwarded unchanged with the input number. Enabling is a separate
        /// call, EnableAnalogPositionSetpoint.
        /// </summary>
        public void ActivateAnalogPositionSetpoint(UInt16 analogInputNumber, float scaling, int offset)
        {
            if (VcsWrapper.Device.VcsActivateAnalogPositionSetpoint(KeyHandle, NodeId, analogInputNumber, scaling, offset, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsActivateAnalogPositionSetpoint failed!", ErrorCode);
            }
        }

        public void DeactivateAnalogPositionSetpoint(UInt16 analogInputNumber)
        {
            if (VcsWrapper.Device.VcsDeactivateAnalogPositionSetpoint(KeyHandle, NodeId, analogInputNumber, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsDeactivateAnalogPositionSetpoint failed!", ErrorCode);
            }
        }

        public void EnableAnalogPositionSetpoint()
        {
            if (VcsWrapper.Device.VcsEnableAnalogPositionSetpoint(KeyHandle, NodeId, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsEnableAnalogPositionSetpoint failed!", ErrorCode);
            }
        }

        public void DisableAnalogPositionSetpoint()
        {
            if (VcsWrapper.Device.VcsDisableAnalogPositionSetpoint(KeyHandle, NodeId, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsDisableAnalogPositionSetpoint failed!", ErrorCode);
            }
        }
    }
}
