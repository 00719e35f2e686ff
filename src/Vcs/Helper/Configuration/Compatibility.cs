/*
 * Forwards writes and reads of motor and encoder parameters for one node to VcsWrapper.Device and
 * turns each native integer result into a bool, where any nonzero value counts as success. Every
 * call passes the ErrorCode member inherited from ErrorHandling by reference. After a false
 * return, the caller reads that member for the device's error code. The next call on the same
 * instance overwrites it.
 */
namespace EposCmd.Net.Vcs.Helper.Configuration
{
    internal class Compatibility : ErrorHandling
    {
        #region Methods

        #region Write-Methods

        public bool VcsSetMotorParameter(int keyHandle, ushort nodeId, EMotorType motorType, ushort continuousCurrent, 
                                         ushort peakCurrent, byte polePair, ushort thermalTimeConstant)
        {
            return VcsWrapper.Device.VcsSetMotorParameter(keyHandle, nodeId, motorType, 
                                                          continuousCurrent, peakCurrent, polePair, 
                                                          thermalTimeConstant, ref ErrorCode) != 0;
        }
        public bool VcsSetEncoderParameter(int keyHandle, ushort nodeId, ushort counts, ESensorType positionSensorType)
        {
            return VcsWrapper.Device.VcsSetEncoderParameter(keyHandle, nodeId, counts, positionSensorType, ref ErrorCode) != 0;
        }
        
        #endregion

        #region Read-Methods

        /// <summary>
        /// The motor values come back through the ref arguments, which the native call fills in
        /// place. Check the returned bool before using them, because a false return only says the
        /// call failed.
        /// </summary>
        public bool VcsGetMotorParameter(int keyHandle, ushort nodeId, ref EMotorType motorType, ref ushort continuousCurrent, 
                                         ref ushort peakCurrent, ref byte polePair, ref ushort thermalTimeConstant)
        {
            return VcsWrapper.Device.VcsGetMotorParameter(keyHandle, nodeId, ref motorType, 
                                                          ref continuousCurrent, ref peakCurrent, ref polePair, 
                                                          ref thermalTimeConstant, ref ErrorCode) != 0;
        }
        /// <summary>
        /// counts and positionSensorType are filled in the same order VcsSetEncoderParameter takes
        /// them, so they can be passed straight back.
        /// </summary>
        public bool VcsGetEncoderParameter(int keyHandle, ushort nodeId, ref ushort counts, ref ESensorType positionSensorType)
        {
            return VcsWrapper.Device.VcsGetEncoderParameter(keyHandle, nodeId, ref counts, ref positionSensorType, ref ErrorCode) != 0;
        }

        #endregion

        #endregion
    }
}
