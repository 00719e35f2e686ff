/*
 * Links an analog input to a node's position setpoint through VcsWrapper.Device. One pair of calls
 * activates or deactivates a given input with a float scaling and an int offset. The other pair
 * enables or disables the analog setpoint for the node without naming an input. Each call reports
 * a nonzero native result as true and leaves errors in the inherited ErrorCode.
 */
using EposCmd.Net;

namespace EposCmd.Net.Vcs.Helper.Operation
{
    internal class AdvancedPositionMode:EposCmd.Net.ErrorHandling
    {
        public bool VcsActivateAnalogPositionSetpoint(int keyHandle, ushort nodeId, ushort analogInputNumber, float scaling, int offset)
        {
            return VcsWrapper.Device.VcsActivateAnalogPositionSetpoint(keyHandle, nodeId, analogInputNumber, scaling, offset, ref ErrorCode) != 0;
        }

        public bool VcsDeactivateAnalogPositionSetpoint(int keyHandle, ushort nodeId, ushort analogInputNumber)
        {
            return VcsWrapper.Device.VcsDeactivateAnalogPositionSetpoint(keyHandle, nodeId, analogInputNumber, ref ErrorCode) != 0;
        }

        public bool VcsEnableAnalogPositionSetpoint(int keyHandle, ushort nodeId)
        {
            return VcsWrapper.Device.VcsEnableAnalogPositionSetpoint(keyHandle, nodeId, ref ErrorCode) != 0;
        }

        public bool VcsDisableAnalogPositionSetpoint(int keyHandle, ushort nodeId)
        {
            return VcsWrapper.Device.VcsDisableAnalogPositionSetpoint(keyHandle, nodeId, ref ErrorCode) != 0;
        }
    }
}
