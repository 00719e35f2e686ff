/*
 * Drives the homing commands of one device, addressed by the handle and node ID set in the
 * constructor. Setting parameters, starting and stopping a homing run, defining the position and
 * waiting are each one VcsWrapper.Device call. A return of 0 becomes a DeviceException carrying
 * the ErrorCode field the call filled in. GetHomingState is the only method that post-processes
 * results, turning two integer flags into booleans.
 */
namespace EposCmd.Net.DeviceCmdSet.Operation
{
    public class HomingMode : DeviceCommandGroup
    {
        public HomingMode(int keyHandle, ushort nodeId)
        {
            KeyHandle = keyHandle;
            NodeId = nodeId;
        }

        public void ActivateHomingMode()
        {
            if (VcsWrapper.Device.VcsActivateHomingMode(KeyHandle, NodeId, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsActivateHomingMode failed!", ErrorCode);
            }
        }

        /// <summary>
        /// All six values travel in one native call; GetHomingParameter returns the same six in the
        /// same order through ref arguments.
        /// </summary>
        public void SetHomingParameter(uint homingAcceleration, uint speedSwitch, uint speedIndex, int homeOffset, ushort currentThreshold, int homePosition)
        {
            if (VcsWrapper.Device.VcsSetHomingParameter(KeyHandle, NodeId, homingAcceleration, speedSwitch, speedIndex, homeOffset, currentThreshold, homePosition, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsSetHomingParameter failed!", ErrorCode);
            }
        }

        public void GetHomingParameter(ref uint homingAcceleration, ref uint speedSwitch, ref uint speedIndex, ref int homeOffset, ref ushort currentThreshold, ref int homePosition)
        {
            if (VcsWrapper.Device.VcsGetHomingParameter(KeyHandle, NodeId, ref homingAcceleration, ref speedSwitch, ref speedIndex, ref homeOffset, ref currentThreshold, ref homePosition, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetHomingParameter failed!", ErrorCode);
            }
        }

        public void FindHome(EHomingMethod homingMethod)
        {
            if (VcsWrapper.Device.VcsFindHome(KeyHandle, NodeId, homingMethod, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsFindHome failed!", ErrorCode);
            }
        }

        public void StopHoming()
        {
            if (VcsWrapper.Device.VcsStopHoming(KeyHandle, NodeId, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsStopHoming failed!", ErrorCode);
            }
        }

        public void DefinePosition(int homePosition)
        {
            if (VcsWrapper.Device.VcsDefinePosition(KeyHandle, NodeId, homePosition, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsDefinePosition failed!", ErrorCode);
            }
        }

        /// <summary>
        /// timeout is passed through unchanged, and any zero return, whatever its cause, becomes a
        /// DeviceException.
        /// </summary>
        public void WaitForHomingAttained(uint timeout)
        {
            if (VcsWrapper.Device.VcsWaitForHomingAttained(KeyHandle, NodeId, timeout, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsWaitForHomingAttained failed!", ErrorCode);
            }
        }

        public void GetHomingState(ref bool homingAttained, ref bool homingError)
        {
            // Local ints receive the native flags; the caller's ref bools are assigned only after
            // success, so on failure they keep their previous values.
            int attainedFlag = 0;
            int errorFlag = 0;
            if (VcsWrapper.Device.VcsGetHomingState(KeyHandle, NodeId, ref attainedFlag, ref errorFlag, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetHomingState failed!", ErrorCode);
            }
            // Only a flag of exactly 1 counts as true: 0 gives false, and so would any other value
            // such as 2.
            homingAttained = attainedFlag == 1;
            homingError = errorFlag == 1;
        }
    }
}
