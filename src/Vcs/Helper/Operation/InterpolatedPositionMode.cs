/*
 * Wraps interpolated-position calls over Device: buffer configuration, feeding
 * position-velocity-time points, starting and stopping the trajectory, and reading status flags.
 * Each returns true when the native result is nonzero and passes the inherited ErrorCode by
 * reference.
 */
namespace EposCmd.Net.Vcs.Helper.Operation
{
	using EposCmd.Net.VcsWrapper;

	internal class InterpolatedPositionMode : ErrorHandling
    {
        public bool VcsActivateInterpolatedPositionMode(int keyHandle, ushort nodeId)
        {
            return Device.VcsActivateInterpolatedPositionMode(keyHandle, nodeId, ref ErrorCode) != 0;
        }

        /// <summary>
        /// Both limits are ushort values passed through unchecked, so each lies in 0 to 65535.
        /// </summary>
        public bool VcsSetIpmBufferParameter(int keyHandle, ushort nodeId,
                            ushort underflowWarningLimit, ushort overflowWarningLimit)
        {
            return Device.VcsSetIpmBufferParameter(keyHandle, nodeId, underflowWarningLimit, overflowWarningLimit, ref ErrorCode) != 0;
        }

        /// <summary>
        /// Reads back the two limits set by VcsSetIpmBufferParameter plus maxBufferSize, which has
        /// no setter in this class.
        /// </summary>
        public bool VcsGetIpmBufferParameter(int keyHandle, ushort nodeId,
                                             ref ushort underflowWarningLimit, ref ushort overflowWarningLimit, ref uint maxBufferSize)
        {
            return Device.VcsGetIpmBufferParameter(keyHandle, nodeId, ref underflowWarningLimit, ref overflowWarningLimit, ref maxBufferSize, ref ErrorCode) != 0;
        }

        public bool VcsClearIpmBuffer(int keyHandle, ushort nodeId)
        {
            return Device.VcsClearIpmBuffer(keyHandle, nodeId, ref ErrorCode) != 0;
        }

        /// <summary>
        /// bufferSize comes back through ref; the bool only says whether the read worked.
        /// </summary>
        public bool VcsGetFreeIpmBufferSize(int keyHandle, ushort nodeId, ref uint bufferSize)
        {
            return Device.VcsGetFreeIpmBufferSize(keyHandle, nodeId, ref bufferSize, ref ErrorCode) != 0;
        }

        /// <summary>
        /// time is a byte, so each point's duration is limited to 0 through 255, while position and
        /// velocity are full ints; one call adds one point.
        /// </summary>
        public bool VcsAddPvtValueToIpmBuffer(int keyHandle, ushort nodeId,
            int position, int velocity, byte time)
        {
            return Device.VcsAddPvtValueToIpmBuffer(keyHandle, nodeId, position, velocity, time, ref ErrorCode) != 0;
        }

        /// <summary>
        /// Start and stop take only the handle and node id; the points must already be in the
        /// buffer through VcsAddPvtValueToIpmBuffer.
        /// </summary>
        public bool VcsStartIpmTrajectory(int keyHandle, ushort nodeId)
        {
            return Device.VcsStartIpmTrajectory(keyHandle, nodeId, ref ErrorCode) != 0;
        }

        public bool VcsStopIpmTrajectory(int keyHandle, ushort nodeId)
        {
            return Device.VcsStopIpmTrajectory(keyHandle, nodeId, ref ErrorCode) != 0;
        }
        /// <summary>
        /// Nine int flags come back through ref parameters; the bool result only says whether the
        /// status read succeeded, so a true return can still carry set warning or error flags.
        /// </summary>
        public bool VcsGetIpmStatus(int keyHandle, ushort nodeId, ref int trajectoryRunning, ref int isUnderflowWarning,
                ref int isOverflowWarning, ref int isVelocityWarning, ref int isAccelerationWarning, ref int isUnderflowError,
                ref int isOverflowError, ref int isVelocityError, ref int isAccelerationError)
        {
            return Device.VcsGetIpmStatus(keyHandle, nodeId, ref trajectoryRunning, ref isUnderflowWarning, ref isOverflowWarning,
                    ref isVelocityWarning, ref isAccelerationWarning, ref isUnderflowError, ref isOverflowError, ref isVelocityError,
                    ref isAccelerationError, ref ErrorCode) != 0;
        }
    }
}
