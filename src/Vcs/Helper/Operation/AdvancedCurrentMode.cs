/*
 * Wraps the analog current setpoint calls over Device, returning true when the native result is
 * nonzero and passing the inherited ErrorCode by reference.
 */
namespace EposCmd.Net.Vcs.Helper.Operation
{
	using EposCmd.Net.VcsWrapper;

	internal class AdvancedCurrentMode : ErrorHandling
    {
        /// <summary>
        /// scaling and offset are handed to the native call untouched; analogInputNumber names the
        /// input they apply to, and VcsDeactivateAnalogCurrentSetpoint takes that same number.
        /// </summary>
        public bool VcsActivateAnalogCurrentSetpoint(int keyHandle, ushort nodeId, ushort analogInputNumber, float scaling, short offset)
        {
            return Device.VcsActivateAnalogCurrentSetpoint(keyHandle, nodeId, analogInputNumber, scaling, offset, ref ErrorCode) != 0;
        
        }

        public bool VcsDeactivateAnalogCurrentSetpoint(int keyHandle, ushort nodeId, ushort analogInputNumber)
        {
            return Device.VcsDeactivateAnalogCurrentSetpoint(keyHandle, nodeId, analogInputNumber, ref ErrorCode) != 0;
        
        }

        /// <summary>
        /// Enable and disable take no input number, unlike activate and deactivate.
        /// </summary>
        public bool VcsEnableAnalogCurrentSetpoint(int keyHandle, ushort nodeId)
        {
            return Device.VcsEnableAnalogCurrentSetpoint(keyHandle, nodeId, ref ErrorCode) != 0;
        }

        public bool VcsDisableAnalogCurrentSetpoint(int keyHandle, ushort nodeId)
        {
            return Device.VcsDisableAnalogCurrentSetpoint(keyHandle, nodeId, ref ErrorCode) != 0;
        }
    }
}
