/*
 * Forwards the analog velocity setpoint commands for one handle and node to the native driver,
 * throwing a DeviceException carrying ErrorCode whenever a call returns 0. Activation and
 * deactivation name an analog input, while enabling and disabling take no input number.
 */
using System;

namespace EposCmd.Net.DeviceCmdSet.Operation
{
    /// <summary>
    /// Analog velocity setpoint commands, normally reached through VelocityMode.Advanced.
    /// </summary>
    public class VelocityModeAdvanced : DeviceCommandGroup
    {
        public VelocityModeAdvanced(int keyHandle, UInt16 nodeId)
        {
            KeyHandle = keyHandle;
            NodeId = nodeId;
        }

        /// <summary>
        /// Scaling and offset are forwarded as given.
        /// </summary>
        public void ActivateAnalogVelocitySetpoint(UInt16 analogInputNumber, float scaling, int offset)
        {
            // The offset is an int here, as in the native declaration, unlike the current
            // setpoint, whose native offset is a short.
            if (VcsWrapper.Device.VcsActivateAnalogVelocitySetpoint(KeyHandle, NodeId, analogInputNumber, scaling, offset, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsActivateAnalogVelocitySetpoint failed!", ErrorCode);
            }
        }

        public void DeactivateAnalogVelocitySetpoint(UInt16 analogInputNumber)
        {
            if (VcsWrapper.Device.VcsDeactivateAnalogVelocitySetpoint(KeyHandle, NodeId, analogInputNumber, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsDeactivateAnalogVelocitySetpoint failed!", ErrorCode);
            }
        }

        public void EnableAnalogVelocitySetpoint()
        {
            // Needs only the handle and node id, unlike ActivateAnalogVelocitySetpoint, which also
            // names an input.
            if (VcsWrapper.Device.VcsEnableAnalogVelocitySetpoint(KeyHandle, NodeId, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsEnableAnalogVelocitySetpoint failed!", ErrorCode);
            }
        }

        public void DisableAnalogVelocitySetpoint()
        {
            if (VcsWrapper.Device.VcsDisableAnalogVelocitySetpoint(KeyHandle, NodeId, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsDisableAnalogVelocitySetpoint failed!", ErrorCode);
            }
        }
    }
}
