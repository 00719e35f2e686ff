/*
 * Links an analog input to a node's velocity setpoint through VcsWrapper.Device. One pair of calls
 * activates or deactivates a given input with a float scaling and an int offset. The other pair
 * enables or disables the analog setpoint for the node without naming an input. Each call reports
 * a nonzero native result as true and leaves errors in the inherited ErrorCode.
 */
using EposCmd.Net;

namespace EposCmd.Net.Vcs.Helper.Operation
{
    internal class AdvancedVelocityMode:EposCmd.Net.ErrorHandling
    {
        public bool VcsActivateAnalogVelocitySetpoint(int keyHandle, ushort nodeId, ushort analogInputNumber, float scaling, int offset)
        {
            return VcsWrapper.Device.VcsActivateAnalogVelocitySetpoint(keyHandle, nodeId, analogInputNumber, scaling, offset, ref ErrorCode) != 0;
        }

        public bool VcsDeactivateAnalogVelocitySetpoint(int keyHandle, ushort nodeId, ushort analogInputNumber)
        {
            return VcsWrapper.Device.VcsDeactivateAnalogVelocitySetpoint(keyHandle, nodeId, analogInputNumber, ref ErrorCode) != 0;
        }

        public bool VcsEnableAnalogVelocitySetpoint(int keyHandle, ushort nodeId)
        {
            return VcsWrapper.Device.VcsEnableAnalogVelocitySetpoint(keyHandle, nodeId, ref ErrorCode) != 0;
        }

        public bool VcsDisableAnalogVelocitySetpoint(int keyHandle, ushort nodeId)
        {
            return VcsWrapper.Device.VcsDisableAnalogVelocitySetpoint(keyHandle, nodeId, ref ErrorCode) != 0;
        }
    }
}
