/*
 * Wraps the profile velocity commands for one handle and node. Each method calls the matching
 * native function with ErrorCode by ref and throws a DeviceException carrying that code when the
 * driver returns 0. The advanced group is built in the constructor with the same handle and node
 * id and handed out through Advanced.
 */
using System;

namespace EposCmd.Net.DeviceCmdSet.Operation
{
    /// <summary>
    /// Profile velocity commands for one node. The velocity window commands are reached through
    /// Advanced.
    /// </summary>
    public class ProfileVelocityMode : DeviceCommandGroup
    {
        /// <summary>
        /// Created once and never replaced, so every Advanced read returns the same object.
        /// </summary>
        private readonly ProfileVelocityModeAdvanced _profileVelocityModeAdvanced;

        /// <summary>
        /// UInt16 is the same type as the ushort used elsewhere in the library.
        /// </summary>
        public ProfileVelocityMode(int keyHandle, UInt16 nodeId)
        {
            KeyHandle = keyHandle;
            NodeId = nodeId;
            _profileVelocityModeAdvanced = new ProfileVelocityModeAdvanced(keyHandle, nodeId);
        }

        public ProfileVelocityModeAdvanced Advanced
        {
            get { return _profileVelocityModeAdvanced; }
        }

        public void ActivateProfileVelocityMode()
        {
            if (VcsWrapper.Device.VcsActivateProfileVelocityMode(KeyHandle, NodeId, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsActivateProfileVelocityMode failed!", ErrorCode);
            }
        }

        /// <summary>
        /// Both values go to the driver unchanged as unsigned 32-bit numbers.
        /// </summary>
        public void SetVelocityProfile(UInt32 profileAcceleration, UInt32 profileDeceleration)
        {
            if (VcsWrapper.Device.VcsSetVelocityProfile(KeyHandle, NodeId, profileAcceleration, profileDeceleration, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsSetVelocityProfile failed!", ErrorCode);
            }
        }

        /// <summary>
        /// The caller's two variables are written by the driver through the ref arguments.
        /// </summary>
        public void GetVelocityProfile(ref UInt32 profileAcceleration, ref UInt32 profileDeceleration)
        {
            if (VcsWrapper.Device.VcsGetVelocityProfile(KeyHandle, NodeId, ref profileAcceleration, ref profileDeceleration, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetVelocityProfile failed!", ErrorCode);
            }
        }

        /// <summary>
        /// A negative targetVelocity moves in the negative direction.
        /// </summary>
        public void MoveWithVelocity(Int32 targetVelocity)
        {
            if (VcsWrapper.Device.VcsMoveWithVelocity(KeyHandle, NodeId, targetVelocity, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsMoveWithVelocity failed!", ErrorCode);
            }
        }

        public Int32 GetTargetVelocity()
        {
            // Returned only after the driver has succeeded; on failure the exception takes the
            // place of the return.
            Int32 targetVelocity = 0;

            if (VcsWrapper.Device.VcsGetTargetVelocity(KeyHandle, NodeId, ref targetVelocity, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetTargetVelocity failed!", ErrorCode);
            }

            return targetVelocity;
        }

        public void HaltVelocityMovement()
        {
            if (VcsWrapper.Device.VcsHaltVelocityMovement(KeyHandle, NodeId, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsHaltVelocityMovement failed!", ErrorCode);
            }
        }
    }
}
