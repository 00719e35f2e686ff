/*
 * Activates step/direction mode on one device node and writes or reads its scaling, polarity and
 * velocity and acceleration limits. Each method forwards to VcsWrapper.Device and throws
 * DeviceException with ErrorCode on a 0 return.
 */
using System;

namespace EposCmd.Net.DeviceCmdSet.Operation
{
    public class StepDirectionMode : DeviceCommandGroup
    {
        public StepDirectionMode(int keyHandle, UInt16 nodeId)
        {
            KeyHandle = keyHandle;
            NodeId = nodeId;
        }

        public void ActivateStepDirectionMode()
        {
            if (VcsWrapper.Device.VcsActivateStepDirectionMode(KeyHandle, NodeId, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsActivateStepDirectionMode failed!", ErrorCode);
            }
        }

        /// <summary>
        /// The five values go to the device unchanged, in the order GetStepDirectionParameter
        /// returns them, so a read can be written straight back. The argument list matches
        /// SetMasterEncoderParameter.
        /// </summary>
        public void SetStepDirectionParameter(UInt16 scalingNumerator, UInt16 scalingDenominator, byte polarity,
                                       uint maxVelocity, uint maxAcceleration)
        {
            if (VcsWrapper.Device.VcsSetStepDirectionParameter(KeyHandle, NodeId, scalingNumerator, scalingDenominator, polarity, maxVelocity, maxAcceleration, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsSetStepDirectionParameter failed!", ErrorCode);
            }
        }

        /// <summary>
        /// Results arrive through the ref arguments and should be used only when no exception is
        /// thrown.
        /// </summary>
        public void GetStepDirectionParameter(ref UInt16 scalingNumerator, ref UInt16 scalingDenominator, ref byte polarity, ref uint maxVelocity, ref uint maxAcceleration)
        {
            if (VcsWrapper.Device.VcsGetStepDirectionParameter(KeyHandle, NodeId, ref scalingNumerator, ref scalingDenominator, ref polarity, ref maxVelocity, ref maxAcceleration, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetStepDirectionParameter failed!", ErrorCode);
            }
        }
    }
}
