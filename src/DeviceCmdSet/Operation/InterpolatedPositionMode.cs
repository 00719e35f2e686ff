/*
 * Wraps the interpolated position mode commands of one device. These cover activating the mode,
 * configuring and clearing the point buffer, appending position-velocity-time points, and
 * starting, stopping and polling the trajectory. Each method makes one VcsWrapper.Device call with
 * the handle and node ID set in the constructor, and a zero return becomes a DeviceException
 * carrying the ErrorCode field. The wrapper keeps no buffer state of its own; free space and
 * status are known only by reading them back through GetFreeIpmBufferSize and GetIpmStatus.
 */
namespace EposCmd.Net.DeviceCmdSet.Operation
{
    public class InterpolatedPositionMode : DeviceCommandGroup
    {
        public InterpolatedPositionMode(int keyHandle, ushort nodeId)
        {
            KeyHandle = keyHandle;
            NodeId = nodeId;
        }

        public void ActivateInterpolatedPositionMode()
        {
            if (VcsWrapper.Device.VcsActivateInterpolatedPositionMode(KeyHandle, NodeId, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsActivateInterpolatedPositionMode failed!", ErrorCode);
            }
        }

        /// <summary>
        /// Only the two warning limits are writable; the maximum buffer size appears solely in the
        /// get variant below, read back as a uint alongside them.
        /// </summary>
        public void SetIpmBufferParameter(ushort underflowWarningLimit, ushort overflowWarningLimit)
        {
            if (VcsWrapper.Device.VcsSetIpmBufferParameter(KeyHandle, NodeId, underflowWarningLimit, overflowWarningLimit, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsSetIpmBufferParameter failed!", ErrorCode);
            }
        }

        public void GetIpmBufferParameter(ref ushort underflowWarningLimit, ref ushort overflowWarningLimit, ref uint maxBufferSize)
        {
            if (VcsWrapper.Device.VcsGetIpmBufferParameter(KeyHandle, NodeId, ref underflowWarningLimit, ref overflowWarningLimit, ref maxBufferSize, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetIpmBufferParameter failed!", ErrorCode);
            }
        }

        public void ClearIpmBuffer()
        {
            if (VcsWrapper.Device.VcsClearIpmBuffer(KeyHandle, NodeId, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsClearIpmBuffer failed!", ErrorCode);
            }
        }

        public void GetFreeIpmBufferSize(ref uint bufferSize)
        {
            if (VcsWrapper.Device.VcsGetFreeIpmBufferSize(KeyHandle, NodeId, ref bufferSize, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetFreeIpmBufferSize failed!", ErrorCode);
            }
        }

        /// <summary>
        /// Appends one point per call; time is a byte, so the type alone limits it to 0..255, while
        /// position and velocity go through as int without scaling.
        /// </summary>
        public void AddPvtValueToIpmBuffer(int position, int velocity, byte time)
        {
            if (VcsWrapper.Device.VcsAddPvtValueToIpmBuffer(KeyHandle, NodeId, position, velocity, time, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsAddPvtValueToIpmBuffer failed!", ErrorCode);
            }
        }

        public void StartIpmTrajectory()
        {
            if (VcsWrapper.Device.VcsStartIpmTrajectory(KeyHandle, NodeId, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsStartIpmTrajectory failed!", ErrorCode);
            }
        }

        public void StopIpmTrajectory()
        {
            if (VcsWrapper.Device.VcsStopIpmTrajectory(KeyHandle, NodeId, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsStopIpmTrajectory failed!", ErrorCode);
            }
        }

        /// <summary>
        /// The nine status values come back as raw ints, one per ref argument in this order,
        /// without the conversion to bool that GetHomingState applies.
        /// </summary>
        public void GetIpmStatus(ref int trajectoryRunning, ref int isUnderflowWarning, ref int isOverflowWarning, ref int isVelocityWarning, ref int isAccelerationWarning, ref int isUnderflowError, ref int isOverflowError, ref int isVelocityError, ref int isAccelerationError)
        {
            if (VcsWrapper.Device.VcsGetIpmStatus(KeyHandle, NodeId, ref trajectoryRunning, ref isUnderflowWarning, ref isOverflowWarning, ref isVelocityWarning, ref isAccelerationWarning, ref isUnderflowError, ref isOverflowError, ref isVelocityError, ref isAccelerationError, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetIpmStatus failed!", ErrorCode);
            }
        }
    }
}
