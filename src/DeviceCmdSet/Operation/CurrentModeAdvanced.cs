/*
 * Groups the analog current setpoint commands for one device, using the handle and node ID fixed
 * at construction. Every method makes one VcsWrapper.Device call, treats a return of 0 as failure
 * and throws a DeviceException with the error code written into the inherited ErrorCode field. No
 * state is kept between calls, so nothing here checks the order of activate, enable, disable and
 * deactivate.
 */
namespace EposCmd.Net.DeviceCmdSet.Operation
{
    public class CurrentModeAdvanced : DeviceCommandGroup
    {
        public CurrentModeAdvanced(int keyHandle, ushort nodeId)
        {
            KeyHandle = keyHandle;
            NodeId = nodeId;
        }

        public void ActivateAnalogCurrentSetpoint(ushort analogInputNumber, float scaling, short offset)
        {
            // scaling and offset are handed to the native call unchanged; no range check happens
            // here, so a bad pair is reported only through the native error code.
            if (
                VcsWrapper.Device.VcsActivateAnalogCurrentSetpoint(KeyHandle, NodeId, analogInputNumber, scaling, offset,
                    ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsActivateAnalogCurrentSetpoint failed!", ErrorCode);
            }
        }

        public void DeactivateAnalogCurrentSetpoint(ushort analogInputNumber)
        {
            if (VcsWrapper.Device.VcsDeactivateAnalogCurrentSetpoint(KeyHandle, NodeId, analogInputNumber, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsDeactivateAnalogCurrentSetpoint failed!", ErrorCode);
            }
        }

        public void EnableAnalogCurrentSetpoint()
        {
            if (VcsWrapper.Device.VcsEnableAnalogCurrentSetpoint(KeyHandle, NodeId, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsEnableAnalogCurrentSetpoint failed!", ErrorCode);
            }
        }

        public void DisableAnalogCurrentSetpoint()
        {
            if (VcsWrapper.Device.VcsDisableAnalogCurrentSetpoint(KeyHandle, NodeId, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsDisableAnalogCurrentSetpoint failed!", ErrorCode);
            }
        }
    }
}
