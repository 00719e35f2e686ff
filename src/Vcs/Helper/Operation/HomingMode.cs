/*
 * Wraps homing-mode calls over Device: parameter setup, starting and stopping the search, defining
 * a position and waiting for or querying the result. Each returns true when the native result is
 * nonzero and passes the inherited ErrorCode by reference.
 */
namespace EposCmd.Net.Vcs.Helper.Operation
{
	using EposCmd.Net.VcsWrapper;

	internal class HomingMode : ErrorHandling
    {
        public bool VcsActivateHomingMode(int keyHandle, ushort nodeId)
        {
            return Device.VcsActivateHomingMode(keyHandle, nodeId, ref ErrorCode) != 0;
        }

        /// <summary>
        /// All six homing values are passed through in this order without checks; homePosition is
        /// also what VcsDefinePosition takes on its own.
        /// </summary>
        public bool VcsSetHomingParameter(int keyHandle, ushort nodeId, uint homingAcceleration, uint speedSwitch, uint speedIndex, int homeOffset, ushort currentThreshold, int homePosition)
        {
            return Device.VcsSetHomingParameter(keyHandle, nodeId, homingAcceleration, speedSwitch, speedIndex, homeOffset, currentThreshold, homePosition, ref ErrorCode) != 0;
        }

        public bool VcsGetHomingParameter(int keyHandle, ushort nodeId, ref uint homingAcceleration, ref uint speedSwitch, ref uint speedIndex, ref int homeOffset, ref ushort currentThreshold, ref int homePosition)
        {
            return Device.VcsGetHomingParameter(keyHandle, nodeId, ref homingAcceleration, ref speedSwitch, ref speedIndex, ref homeOffset, ref currentThreshold, ref homePosition, ref ErrorCode) != 0;
        }

        /// <summary>
        /// homingMethod is an EHomingMethod value passed unchanged.
        /// </summary>
        public bool VcsFindHome(int keyHandle, ushort nodeId, EHomingMethod homingMethod)
        {
            return Device.VcsFindHome(keyHandle, nodeId, homingMethod, ref ErrorCode) != 0;
        
        }

        public bool VcsStopHoming(int keyHandle, ushort nodeId)
        {
            return Device.VcsStopHoming(keyHandle, nodeId, ref ErrorCode) != 0;
        
        }

        public bool VcsDefinePosition(int keyHandle, ushort nodeId, int homePosition)
        {
            return Device.VcsDefinePosition(keyHandle, nodeId, homePosition, ref ErrorCode) != 0;
        
        }
        
        /// <summary>
        /// timeout is a uint passed through unchanged; a false result carries its reason in
        /// ErrorCode.
        /// </summary>
        public bool VcsWaitForHomingAttained(int keyHandle, ushort nodeId, uint timeout)
        {
            return Device.VcsWaitForHomingAttained(keyHandle, nodeId, timeout, ref ErrorCode) != 0;
        }

        /// <summary>
        /// Two int flags come back through ref parameters; the bool return only reflects whether
        /// the query succeeded, so check homingError even when it returns true.
        /// </summary>
        public bool VcsGetHomingState(int keyHandle, ushort nodeId, ref int homingAttained, ref int homingError)
        {
            return Device.VcsGetHomingState(keyHandle, nodeId, ref homingAttained, ref homingError, ref ErrorCode) != 0;
        
        }
    }
}
