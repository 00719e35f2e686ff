/*
 * Runs profile-position moves on one device node. It activates the mode, sets or reads the
 * velocity, acceleration and deceleration profile, starts a move, reads its target and halts it.
 * Position-window settings are reached through an Advanced object built for the same node. Each
 * method is one VcsWrapper.Device call that throws DeviceException with ErrorCode when it returns
 * 0. The class enforces no order between these calls and keeps no move state.
 */
using System;

namespace EposCmd.Net.DeviceCmdSet.Operation
{
    public class ProfilePositionMode : DeviceCommandGroup
    {
        /// <summary>
        /// Built in the constructor from the same handle and node id, so position-window calls
        /// target this node.
        /// </summary>
        private readonly ProfilePositionModeAdvanced _profilePositionModeAdvanced;

        public ProfilePositionMode(int keyHandle, UInt16 nodeId)
        {
            KeyHandle = keyHandle;
            NodeId = nodeId;
            _profilePositionModeAdvanced = new ProfilePositionModeAdvanced(keyHandle, nodeId);
        }

        public ProfilePositionModeAdvanced Advanced
        {
            get { return _profilePositionModeAdvanced; }
        }

        public void ActivateProfilePositionMode()
        {
            if (VcsWrapper.Device.VcsActivateProfilePositionMode(KeyHandle, NodeId, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsActivateProfilePositionMode failed!", ErrorCode);
            }
        }

        /// <summary>
        /// The three 32-bit values are sent unchanged, in the same order that GetPositionProfile
        /// fills them.
        /// </summary>
        public void SetPositionProfile(UInt32 profileVelocity, UInt32 profileAcceleration, UInt32 profileDeceleration)
        {
            if (VcsWrapper.Device.VcsSetPositionProfile(KeyHandle, NodeId, profileVelocity, profileAcceleration, profileDeceleration, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsSetPositionProfile failed!", ErrorCode);
            }
        }

        public void GetPositionProfile(ref UInt32 profileVelocity, ref UInt32 profileAcceleration, ref UInt32 profileDeceleration)
        {
            if (VcsWrapper.Device.VcsGetPositionProfile(KeyHandle, NodeId, ref profileVelocity, ref profileAcceleration, ref profileDeceleration, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetPositionProfile failed!", ErrorCode);
            }
        }

        /// <summary>
        /// The two flags become 1 or 0 for the native call. For example, MoveToPosition(1000,
        /// false, true) sends 1000, 0, 1.
        /// </summary>
        public void MoveToPosition(Int32 targetPosition, bool absolute, bool immediately)
        {
            if (VcsWrapper.Device.VcsMoveToPosition(KeyHandle, NodeId, targetPosition, absolute ? 1 : 0,
                                    immediately ? 1 : 0, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsMoveToPosition failed!", ErrorCode);
            }
        }

        /// <summary>
        /// Reads the target back from the device, since this class does not remember the last
        /// MoveToPosition argument.
        /// </summary>
        public Int32 GetTargetPosition()
        {
            Int32 targetPosition = 0;

            if (VcsWrapper.Device.VcsGetTargetPosition(KeyHandle, NodeId, ref targetPosition, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetTargetPosition failed!", ErrorCode);
            }

            return targetPosition;
        }

        public void HaltPositionMovement()
        {
            if (VcsWrapper.Device.VcsHaltPositionMovement(KeyHandle, NodeId, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsHaltPositionMovement failed!", ErrorCode);
            }
        }
    }


    public class ProfilePositionModeAdvanced : DeviceCommandGroup
    {
        public ProfilePositionModeAdvanced(int keyHandle, UInt16 nodeId)
        {
            KeyHandle = keyHandle;
            NodeId = nodeId;
        }

        /// <summary>
        /// The 32-bit window and the 16-bit window time go to the device unchanged;
        /// DisablePositionWindow takes neither.
        /// </summary>
        public void EnablePositionWindow(UInt32 positionWindow, UInt16 positionWindowTime)
        {
            if (VcsWrapper.Device.VcsEnablePositionWindow(KeyHandle, NodeId, positionWindow, positionWindowTime, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsEnablePositionWindow failed!", ErrorCode);
            }
        }

        public void DisablePositionWindow()
        {
            if (VcsWrapper.Device.VcsDisablePositionWindow(KeyHandle, NodeId, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsDisablePositionWindow failed!", ErrorCode);
            }
        }
    }
}
