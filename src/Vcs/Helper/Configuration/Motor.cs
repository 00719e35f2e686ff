/*
 * Sets and reads motor configuration through VcsWrapper.Device, passing the handle and node ID on
 * every call because this helper stores neither. Failures do not throw. Each method turns the
 * native int result into a bool, true for any nonzero value, and leaves the cause in the ErrorCode
 * member inherited from ErrorHandling, which every call overwrites. Setters and getters come in
 * pairs for the motor type and for DC and EC motor parameters.
 */
using EposCmd.Net;

namespace EposCmd.Net.Vcs.Helper.Configuration
{
    class Motor : ErrorHandling
    {
        /// <summary>
        /// Nothing here ties the stored motor type to later calls, so DC and EC parameter setters
        /// can be called whichever type was set.
        /// </summary>
        public bool VcsSetMotorType(int keyHandle, ushort nodeId, EMotorType motorType)
        {
            return VcsWrapper.Device.VcsSetMotorType(keyHandle, nodeId, motorType, ref ErrorCode) != 0;
        }

        public bool VcsSetDcMotorParameter(int keyHandle, ushort nodeId, ushort nominalCurrent, ushort maxOutputCurrent,
            ushort thermalTimeConstant)
        {
            return VcsWrapper.Device.VcsSetDcMotorParameter(keyHandle, nodeId, nominalCurrent, maxOutputCurrent,
                thermalTimeConstant, ref ErrorCode) != 0;
        }

        /// <summary>
        /// The Ex variants carry nominal and maximum output current as uint instead of ushort, so
        /// values above 65535 can be expressed; thermalTimeConstant stays a ushort in both.
        /// </summary>
        public bool VcsSetDcMotorParameterEx(int keyHandle, ushort nodeId, uint nominalCurrent, uint maxOutputCurrent,
            ushort thermalTimeConstant)
        {
            return VcsWrapper.Device.VcsSetDcMotorParameterEx(keyHandle, nodeId, nominalCurrent, maxOutputCurrent,
                thermalTimeConstant, ref ErrorCode) != 0;
        }

        /// <summary>
        /// EC parameters add numberOfPolePairs, a byte, to the three DC values.
        /// </summary>
        public bool VcsSetEcMotorParameter(int keyHandle, ushort nodeId, ushort nominalCurrent, ushort maxOutputCurrent,
            ushort thermalTimeConstant, byte numberOfPolePairs)
        {
            return VcsWrapper.Device.VcsSetEcMotorParameter(keyHandle, nodeId, nominalCurrent, maxOutputCurrent,
                thermalTimeConstant, numberOfPolePairs, ref ErrorCode) != 0;
        }

        public bool VcsSetEcMotorParameterEx(int keyHandle, ushort nodeId, uint nominalCurrent, uint maxOutputCurrent,
            ushort thermalTimeConstant, byte numberOfPolePairs)
        {
            return VcsWrapper.Device.VcsSetEcMotorParameterEx(keyHandle, nodeId, nominalCurrent, maxOutputCurrent,
                thermalTimeConstant, numberOfPolePairs, ref ErrorCode) != 0;
        }

        /// <summary>
        /// Getters return through ref arguments; check the returned bool before using those values,
        /// since false means the native call failed.
        /// </summary>
        public bool VcsGetMotorType(int keyHandle, ushort nodeId, ref EMotorType motorType)
        {
            return VcsWrapper.Device.VcsGetMotorType(keyHandle, nodeId, ref motorType, ref ErrorCode) != 0;
        }

        public bool VcsGetDcMotorParameter(int keyHandle, ushort nodeId, ref ushort nominalCurrent,
            ref ushort maxOutputCurrent, ref ushort thermalTimeConstant)
        {
            return VcsWrapper.Device.VcsGetDcMotorParameter(keyHandle, nodeId, ref nominalCurrent,
                ref maxOutputCurrent, ref thermalTimeConstant, ref ErrorCode) != 0;
        }

        /// <summary>
        /// Mirrors VcsSetDcMotorParameterEx, reading both currents back as uint.
        /// </summary>
        public bool VcsGetDcMotorParameterEx(int keyHandle, ushort nodeId, ref uint nominalCurrent,
            ref uint maxOutputCurrent, ref ushort thermalTimeConstant)
        {
            return VcsWrapper.Device.VcsGetDcMotorParameterEx(keyHandle, nodeId, ref nominalCurrent,
                ref maxOutputCurrent, ref thermalTimeConstant, ref ErrorCode) != 0;
        }

        public bool VcsGetEcMotorParameter(int keyHandle, ushort nodeId, ref ushort nominalCurrent,
            ref ushort maxOutputCurrent, ref ushort thermalTimeConstant, ref byte numberOfPolePairs)
        {
            return VcsWrapper.Device.VcsGetEcMotorParameter(keyHandle, nodeId, ref nominalCurrent,
                ref maxOutputCurrent, ref thermalTimeConstant, ref numberOfPolePairs, ref ErrorCode) != 0;
        }

        public bool VcsGetEcMotorParameterEx(int keyHandle, ushort nodeId, ref uint nominalCurrent,
            ref uint maxOutputCurrent, ref ushort thermalTimeConstant, ref byte numberOfPolePairs)
        {
            return VcsWrapper.Device.VcsGetEcMotorParameterEx(keyHandle, nodeId, ref nominalCurrent,
                ref maxOutputCurrent, ref thermalTimeConstant, ref numberOfPolePairs, ref ErrorCode) != 0;
        }
    }
}
