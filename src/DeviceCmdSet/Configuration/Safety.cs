/*
 * Sets and reads three motion limits of one node: maximum following error, maximum profile
 * velocity and maximum acceleration. Setters forward the value to VcsWrapper.Device. Getters start
 * a local at 0, let the wrapper fill it by reference and return it. Any zero return from the
 * wrapper throws a DeviceException with ErrorCode, so a getter never returns its starting 0 after
 * a failed call.
 */
using EposCmd.Net.VcsWrapper;

namespace EposCmd.Net.DeviceCmdSet.Configuration
{
    /// <summary>
    /// The class contains functionality to access all safety commands.
    /// </summary>
    public class Safety : DeviceCommandGroup
    {
        public Safety(int keyHandle, ushort nodeId)
        {
            KeyHandle = keyHandle;
            NodeId = nodeId;
        }

        public void SetMaxFollowingError(uint maxFollowingError)
        {
            if (VcsWrapper.Device.VcsSetMaxFollowingError(KeyHandle, NodeId, maxFollowingError, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsSetMaxFollowingError failed!", ErrorCode);
            }
        }

        public uint GetMaxFollowingError()
        {
            // Starts at 0 because C# needs a ref argument assigned before the call.
            uint maxFollowingError = 0;

            if (VcsWrapper.Device.VcsGetMaxFollowingError(KeyHandle, NodeId, ref maxFollowingError, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetMaxFollowingError failed!", ErrorCode);
            }

            // Reached only when the wrapper returned non-zero.
            return maxFollowingError;
        }

        public void SetMaxProfileVelocity(uint maxProfileVelocity)
        {
            if (VcsWrapper.Device.VcsSetMaxProfileVelocity(KeyHandle, NodeId, maxProfileVelocity, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsSetMaxProfileVelocity failed!", ErrorCode);
            }
        }

        public uint GetMaxProfileVelocity()
        {
            uint maxProfileVelocity = 0;

            if (VcsWrapper.Device.VcsGetMaxProfileVelocity(KeyHandle, NodeId, ref maxProfileVelocity, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetMaxProfileVelocity failed!", ErrorCode);
            }

            return maxProfileVelocity;
        }

        public void SetMaxAcceleration(uint maxAcceleration)
        {
            if (VcsWrapper.Device.VcsSetMaxAcceleration(KeyHandle, NodeId, maxAcceleration, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsSetMaxAcceleration failed!", ErrorCode);
            }
        }

        /// <summary>
        /// Unlike the other two getters, this one delegates to a private ref overload that makes
        /// the wrapper call and does the throw.
        /// </summary>
        public uint GetMaxAcceleration()
        {
            uint maxAcceleration = 0;
            GetMaxAcceleration(ref maxAcceleration);

            return maxAcceleration;
        }

        /// <summary>
        /// Private helper; the exception raised here passes straight through the public
        /// GetMaxAcceleration.
        /// </summary>
        private void GetMaxAcceleration(ref uint maxAcceleration)
        {
            if (VcsWrapper.Device.VcsGetMaxAcceleration(KeyHandle, NodeId, ref maxAcceleration, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetMaxAcceleration failed!", ErrorCode);
            }
        }
    }
}
