/*
 * Reads motion feedback from one device node: movement state, actual position, velocity and
 * current, plain and averaged. It also offers a wait for the target. Each getter sets a local to
 * zero and lets the VcsWrapper.Device call fill it by ref. If the call returns 0, the getter
 * throws DeviceException with the ErrorCode field; otherwise it returns the local. No reading is
 * cached, so every call asks the device again.
 */
using System;

namespace EposCmd.Net.DeviceCmdSet.Operation
{
    public class MotionInfo : DeviceCommandGroup
    {
        public MotionInfo(int keyHandle, UInt16 nodeId)
        {
            KeyHandle = keyHandle;
            NodeId = nodeId;
        }

        /// <summary>
        /// Reports through a ref bool rather than a return value. Only a native result of exactly 1
        /// gives true, so 1 → true, while 0 or 2 → false.
        /// </summary>
        public void GetMovementState(ref bool targetReached)
        {
            Int32 result = 0;

            if (VcsWrapper.Device.VcsGetMovementState(KeyHandle, NodeId, ref result, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetMovementState failed!", ErrorCode);
            }

            targetReached = result == 1;
        }

        public int GetPositionIs()
        {
            int position = 0;

            if (VcsWrapper.Device.VcsGetPositionIs(KeyHandle, NodeId, ref position, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetPositionIs failed!", ErrorCode);
            }

            return position;
        }

        public Int32 GetVelocityIs()
        {
            int velocityIs = 0;

            if (VcsWrapper.Device.VcsGetVelocityIs(KeyHandle, NodeId, ref velocityIs, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetVelocityIs failed!", ErrorCode);
            }

            return velocityIs;
        }

        public Int32 GetVelocityIsAveraged()
        {
            int velocityIsAveraged = 0;

            if (VcsWrapper.Device.VcsGetVelocityIsAveraged(KeyHandle, NodeId, ref velocityIsAveraged, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetVelocityIsAveraged failed!", ErrorCode);
            }

            return velocityIsAveraged;
        }

        /// <summary>
        /// Current comes back as a 16-bit value, while GetCurrentIsEx uses a separate native call
        /// that fills a 32-bit value.
        /// </summary>
        public Int16 GetCurrentIs()
        {
            Int16 currentIs = 0;

            if (VcsWrapper.Device.VcsGetCurrentIs(KeyHandle, NodeId, ref currentIs, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetCurrentIs failed!", ErrorCode);
            }

            return currentIs;
        }

        public Int32 GetCurrentIsEx()
        {
            Int32 currentIsEx = 0;

            if (VcsWrapper.Device.VcsGetCurrentIsEx(KeyHandle, NodeId, ref currentIsEx, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetCurrentIsEx failed!", ErrorCode);
            }

            return currentIsEx;
        }

        /// <summary>
        /// The native call fills an Int16 even though the method returns Int32. The value is
        /// widened on return, so its range stays -32768..32767.
        /// </summary>
        public Int32 GetCurrentIsAveraged()
        {
            Int16 currentIsAveraged = 0;

            if (VcsWrapper.Device.VcsGetCurrentIsAveraged(KeyHandle, NodeId, ref currentIsAveraged, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetCurrentIsAveraged failed!", ErrorCode);
            }

            return currentIsAveraged;
        }

        /// <summary>
        /// Unlike GetCurrentIsAveraged, the local here is 32-bit, so the full Int32 range can come
        /// back.
        /// </summary>
        public Int32 GetCurrentIsAveragedEx()
        {
            int currentIsAveragedEx = 0;

            if (VcsWrapper.Device.VcsGetCurrentIsAveragedEx(KeyHandle, NodeId, ref currentIsAveragedEx, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetCurrentIsAveragedEx failed!", ErrorCode);
            }

            return currentIsAveragedEx;
        }

        /// <summary>
        /// The timeout is passed unchanged. Whether expiry counts as failure is up to the native
        /// call, and any 0 return throws.
        /// </summary>
        public void WaitForTargetReached(UInt32 timeout)
        {
            if (VcsWrapper.Device.VcsWaitForTargetReached(KeyHandle, NodeId, timeout, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsWaitForTargetReached failed!", ErrorCode);
            }
        }
    }
}
