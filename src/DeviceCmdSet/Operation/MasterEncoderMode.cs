/*
 * Wraps the master-encoder commands for one device node. Each method passes the handle and node id
 * stored by the constructor, plus its own arguments, to the matching VcsWrapper.Device call. When
 * that call returns 0, the method throws a DeviceException carrying the ErrorCode the call wrote
 * by ref. Activating the mode and setting its parameters are separate calls, and the class
 * enforces no order between them.
 */
using System;

namespace EposCmd.Net.DeviceCmdSet.Operation
{
    public class MasterEncoderMode : DeviceCommandGroup
    {
        /// <summary>
        /// Handle and node id are fixed for the object's lifetime, and every later call addresses
        /// this node through them.
        /// </summary>
        public MasterEncoderMode(int keyHandle, UInt16 nodeId)
        {
            KeyHandle = keyHandle;
            NodeId = nodeId;
        }

        public void ActivateMasterEncoderMode()
        {
            if (VcsWrapper.Device.VcsActivateMasterEncoderMode(KeyHandle, NodeId, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsActivateMasterEncoderMode failed!", ErrorCode);
            }
        }

        /// <summary>
        /// The five values go to the device unchanged and in the same order that
        /// GetMasterEncoderParameter hands them back, so a read can be written straight back.
        /// </summary>
        public void SetMasterEncoderParameter(UInt16 scalingNumerator, UInt16 scalingDenominator, byte polarity,
                                              UInt32 maxVelocity, UInt32 maxAcceleration)
        {
            if (VcsWrapper.Device.VcsSetMasterEncoderParameter(KeyHandle, NodeId, scalingNumerator, scalingDenominator, polarity,
                                             maxVelocity, maxAcceleration, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsSetMasterEncoderParameter failed!", ErrorCode);
            }
        }

        /// <summary>
        /// Results come back through the ref arguments instead of a return value, and they are only
        /// meaningful when no exception is thrown.
        /// </summary>
        public void GetMasterEncoderParameter(ref UInt16 scalingNumerator, ref UInt16 scalingDenominator, ref byte polarity,
                                              ref UInt32 maxVelocity, ref UInt32 maxAcceleration)
        {
            if (VcsWrapper.Device.VcsGetMasterEncoderParameter(KeyHandle, NodeId, ref scalingNumerator, ref scalingDenominator, ref polarity,
                                             ref maxVelocity, ref maxAcceleration, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetMasterEncoderParameter failed!", ErrorCode);
            }
        }
    }
}
