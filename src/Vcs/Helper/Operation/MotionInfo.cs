/*
 * Reads a node's live motion values through VcsWrapper.Device: movement state, actual position,
 * velocity and current, plus their averaged forms. It can also block until a target is reached.
 * The read methods return a bool and deliver the value through a ref argument, while
 * WaitForTargetReached throws instead. Every call writes the inherited ErrorCode.
 */
using EposCmd.Net;

namespace EposCmd.Net.Vcs.Helper.Operation
{
    internal class MotionInfo:EposCmd.Net.ErrorHandling
    {
        public bool VcsGetMovementState(int keyHandle, ushort nodeId, ref int targetReached)
        {
            return VcsWrapper.Device.VcsGetMovementState(keyHandle, nodeId, ref targetReached, ref ErrorCode) != 0;
        }

        public bool VcsGetPositionIs(int keyHandle, ushort nodeId, ref int positionIs)
        {
            return VcsWrapper.Device.VcsGetPositionIs(keyHandle, nodeId, ref positionIs, ref ErrorCode) != 0;
        }

        public bool VcsGetVelocityIs(int keyHandle, ushort nodeId, ref int velocityIs)
        {
            return VcsWrapper.Device.VcsGetVelocityIs(keyHandle, nodeId, ref velocityIs, ref ErrorCode) != 0;
        }

        public bool VcsGetVelocityIsAveraged(int keyHandle, ushort nodeId, ref int velocityIsAveraged)
        {
            return VcsWrapper.Device.VcsGetVelocityIsAveraged(keyHandle, nodeId, ref velocityIsAveraged, ref ErrorCode) != 0;
        }

        /// <summary>
        /// The plain current reads fill a short, while the Ex variants fill an int. Use an Ex form
        /// when a value may fall outside the short range of -32768 to 32767.
        /// </summary>
        public bool VcsGetCurrentIs(int keyHandle, ushort nodeId, ref short currentIs)
        {
            return VcsWrapper.Device.VcsGetCurrentIs(keyHandle, nodeId, ref currentIs, ref ErrorCode) != 0;
        }

        public bool VcsGetCurrentIsEx(int keyHandle, ushort nodeId, ref int currentIs)
        {
            return VcsWrapper.Device.VcsGetCurrentIsEx(keyHandle, nodeId, ref currentIs, ref ErrorCode) != 0;
        }

        public bool VcsGetCurrentIsAveraged(int keyHandle, ushort nodeId, ref short currentIsAveraged)
        {
            return VcsWrapper.Device.VcsGetCurrentIsAveraged(keyHandle, nodeId, ref currentIsAveraged, ref ErrorCode) != 0;
        }

        public bool VcsGetCurrentIsAveragedEx(int keyHandle, ushort nodeId, ref int currentIsAveraged)
        {
            return VcsWrapper.Device.VcsGetCurrentIsAveragedEx(keyHandle, nodeId, ref currentIsAveraged, ref ErrorCode) != 0;
        }

        /// <summary>
        /// When the native wait returns zero, this throws DeviceException carrying ErrorCode
        /// instead of returning false, so callers need a try block rather than a bool check.
        /// timeout is passed unchanged to the native call.
        /// </summary>
        public void WaitForTargetReached(int keyHandle, ushort nodeId, uint timeout)
        {
            if (VcsWrapper.Device.VcsWaitForTargetReached(keyHandle, nodeId, timeout, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsWaitForTargetReached failed!", ErrorCode);
            }
        }
    }
}
