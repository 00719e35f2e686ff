/*
 * Sets and reads the active operation mode of one device node and turns the read mode into a
 * readable label. Both reading methods make the same VcsWrapper.Device.VcsGetOperationMode call,
 * so GetOperationModeAsString is GetOperationMode followed by a switch. A 0 return from either
 * native call throws DeviceException with the ErrorCode that call wrote.
 */
using System;

namespace EposCmd.Net.DeviceCmdSet.Operation
{
    public class OperationMode : DeviceCommandGroup
    {
        public OperationMode(int keyHandle, UInt16 nodeId)
        {
            KeyHandle = keyHandle;
            NodeId = nodeId;
        }

        public void SetOperationMode(EOperationMode operationMode)
        {
            if (VcsWrapper.Device.VcsSetOperationMode(KeyHandle, NodeId, operationMode, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsSetOperationMode failed!", ErrorCode);
            }
        }

        public EOperationMode GetOperationMode()
        {
            // Starts at 0 only so it can be passed by ref; the method returns whatever the call
            // leaves in it.
            EOperationMode operationMode = 0;

            if (VcsWrapper.Device.VcsGetOperationMode(KeyHandle, NodeId, ref operationMode, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetOperationMode failed!", ErrorCode);
            }

            return operationMode;
        }

        public string GetOperationModeAsString()
        {
            EOperationMode operationMode = 0;

            if (VcsWrapper.Device.VcsGetOperationMode(KeyHandle, NodeId, ref operationMode, ref ErrorCode) == 0)
            {
                // The exception text names this method rather than the wrapper call actually made.
                throw new DeviceException("VcsGetOperationModeAsString failed!", ErrorCode);
            }

            // Any value the switch does not match keeps this label, so an unrecognised mode yields
            // "unknown" instead of throwing.
            var operationModeString = "unknown";

            // Twelve members are mapped to lower-case labels. For example, OmdProfilePositionMode
            // yields "profile position mode" and OmdStepDirectionMode yields "step/direction
            // mode".
            switch (operationMode)
            {
                case EOperationMode.OmdInterpolatedPositionMode:
                    operationModeString = "interpolated position mode";
                    break;
                case EOperationMode.OmdCyclicSynchronousPositionMode:
                    operationModeString = "cyclic synchronous position mode";
                    break;
                case EOperationMode.OmdCyclicSynchronousVelocityMode:
                    operationModeString = "cyclic synchronous velocity mode";
                    break;
                case EOperationMode.OmdCyclicSyncronicTorqueMode:
                    operationModeString = "cyclic synchronous torque mode";
                    break;
                case EOperationMode.OmdHomingMode:
                    operationModeString = "homing mode";
                    break;
                case EOperationMode.OmdProfileVelocityMode:
                    operationModeString = "profile velocity mode";
                    break;
                case EOperationMode.OmdProfilePositionMode:
                    operationModeString = "profile position mode";
                    break;
                case EOperationMode.OmdPositionMode:
                    operationModeString = "position mode";
                    break;
                case EOperationMode.OmdVelocityMode:
                    operationModeString = "velocity mode";
                    break;
                case EOperationMode.OmdCurrentMode:
                    operationModeString = "current mode";
                    break;
                case EOperationMode.OmdMasterEncoderMode:
                    operationModeString = "master encoder mode";
                    break;
                case EOperationMode.OmdStepDirectionMode:
                    operationModeString = "step/direction mode";
                    break;
            }

            return operationModeString;
        }
    }
}
