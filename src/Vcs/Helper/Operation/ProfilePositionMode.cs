/*
 * Drives a node in profile position mode through VcsWrapper.Device. The calls cover activating the
 * mode, setting and reading the velocity, acceleration and deceleration profile, commanding a
 * move, reading its target and halting it. Advanced returns the single AdvancedProfilePositionMode
 * made in the constructor, which holds the position window calls. Every method maps a nonzero
 * native result to true and records failures in the inherited ErrorCode.
 */
using EposCmd.Net;

namespace EposCmd.Net.Vcs.Helper.Operation
{
    internal class ProfilePositionMode:EposCmd.Net.ErrorHandling
    {
        private readonly AdvancedProfilePositionMode _advancedProfilePositionMode;

        public ProfilePositionMode()
        {
            _advancedProfilePositionMode = new AdvancedProfilePositionMode();
        }

        public AdvancedProfilePositionMode Advanced
        {
            get { return _advancedProfilePositionMode; }
        }

        public bool VcsActivateProfilePositionMode(int keyHandle, ushort nodeId)
        {
            return VcsWrapper.Device.VcsActivateProfilePositionMode(keyHandle, nodeId, ref ErrorCode) != 0;
        }

        /// <summary>
        /// The three uint profile values go in the order velocity, acceleration, deceleration,
        /// which is the same order the getter fills.
        /// </summary>
        public bool VcsSetPositionProfile(int keyHandle, ushort nodeId, uint profileVelocity, uint profileAcceleration, uint profileDeceleration)
        {
            return VcsWrapper.Device.VcsSetPositionProfile(keyHandle, nodeId, profileVelocity, profileAcceleration, profileDeceleration, ref ErrorCode) != 0;
        }

        public bool VcsGetPositionProfile(int keyHandle, ushort nodeId, ref uint profileVelocity, ref uint profileAcceleration, ref uint profileDeceleration)
        {
            return VcsWrapper.Device.VcsGetPositionProfile(keyHandle, nodeId, ref profileVelocity, ref profileAcceleration, ref profileDeceleration, ref ErrorCode) != 0;
        }

        /// <summary>
        /// absolute and immediately are int flags passed unchanged to the device, not bools.
        /// targetPosition is a signed int, unlike the uint profile values.
        /// </summary>
        public bool VcsMoveToPosition(int keyHandle, ushort nodeId, int targetPosition, int absolute, int immediately)
        {
            return VcsWrapper.Device.VcsMoveToPosition(keyHandle, nodeId, targetPosition, absolute, immediately, ref ErrorCode) != 0;
        }

        public bool VcsGetTargetPosition(int keyHandle, ushort nodeId, ref int targetPosition)
        {
            return VcsWrapper.Device.VcsGetTargetPosition(keyHandle, nodeId, ref targetPosition, ref ErrorCode) != 0;
        }

        public bool VcsHaltPositionMovement(int keyHandle, ushort nodeId)
        {
            return VcsWrapper.Device.VcsHaltPositionMovement(keyHandle, nodeId, ref ErrorCode) != 0;
        }
    }
}
