/*
 * Drives a node in profile velocity mode through VcsWrapper.Device. The calls cover activating the
 * mode, setting and reading acceleration and deceleration, commanding a target velocity, reading
 * it back and halting. Advanced returns the single AdvancedProfileVelocityMode made in the
 * constructor, which holds the velocity window calls. Each method reports a nonzero native result
 * as true and leaves failures in the inherited ErrorCode.
 */
using EposCmd.Net;

namespace EposCmd.Net.Vcs.Helper.Operation
{
    internal class ProfileVelocityMode:EposCmd.Net.ErrorHandling
    {
        private readonly AdvancedProfileVelocityMode _advancedProfileVelocityMode;

        public ProfileVelocityMode()
        {
            _advancedProfileVelocityMode = new AdvancedProfileVelocityMode();
        }

        public AdvancedProfileVelocityMode Advanced
        {
            get { return _advancedProfileVelocityMode; }
        }

        public bool VcsActivateProfileVelocityMode(int keyHandle, ushort nodeId)
        {
            return VcsWrapper.Device.VcsActivateProfileVelocityMode(keyHandle, nodeId, ref ErrorCode) != 0;
        }

        /// <summary>
        /// Unlike the position profile, this takes only acceleration and deceleration. The velocity
        /// itself is given to VcsMoveWithVelocity.
        /// </summary>
        public bool VcsSetVelocityProfile(int keyHandle, ushort nodeId, uint profileAcceleration, uint profileDeceleration)
        {
            return VcsWrapper.Device.VcsSetVelocityProfile(keyHandle, nodeId, profileAcceleration, profileDeceleration, ref ErrorCode) != 0;
        }

        public bool VcsGetVelocityProfile(int keyHandle, ushort nodeId, ref uint profileAcceleration, ref uint profileDeceleration)
        {
            return VcsWrapper.Device.VcsGetVelocityProfile(keyHandle, nodeId, ref profileAcceleration, ref profileDeceleration, ref ErrorCode) != 0;
        }

        /// <summary>
        /// targetVelocity is a signed int, unlike the uint profile values.
        /// </summary>
        public bool VcsMoveWithVelocity(int keyHandle, ushort nodeId, int targetVelocity)
        {
            return VcsWrapper.Device.VcsMoveWithVelocity(keyHandle, nodeId, targetVelocity, ref ErrorCode) != 0;
        }

        public bool VcsGetTargetVelocity(int keyHandle, ushort nodeId, ref int targetVelocity)
        {
            return VcsWrapper.Device.VcsGetTargetVelocity(keyHandle, nodeId, ref targetVelocity, ref ErrorCode) != 0;
        }

        public bool VcsHaltVelocityMovement(int keyHandle, ushort nodeId)
        {
            return VcsWrapper.Device.VcsHaltVelocityMovement(keyHandle, nodeId, ref ErrorCode) != 0;
        }
    }
}
