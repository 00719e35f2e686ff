/*
 * Drives position compare on one device node. It configures the parameters, routes the feature to
 * a digital output, enables or disables it, and sets its reference position. Each method passes
 * the stored handle and node id plus its arguments unchanged to the matching VcsWrapper.Device
 * call. A 0 return throws DeviceException with ErrorCode. The set and get methods take the same
 * six values in the same order, so a read can be fed straight back into a write.
 */
using System;

namespace EposCmd.Net.DeviceCmdSet.Operation
{
    public class PositionCompare : DeviceCommandGroup
    {
        public PositionCompare(int keyHandle, UInt16 nodeId)
        {
            KeyHandle = keyHandle;
            NodeId = nodeId;
        }

        /// <summary>
        /// The three enums and three ushort values are forwarded as they are. No range check
        /// happens here, so a rejected combination surfaces only as the native call's 0 return.
        /// </summary>
        public void SetPositionCompareParameter(EPositionCompareOperationalMode operationalMode, EPositionCompareIntervalMode intervalMode,
                                    EPositionCompareDirectionDependency directionDependency, ushort intervalWidth, ushort intervalRepetitions,
                                    ushort pulseWidth)
        {
            if (VcsWrapper.Device.VcsSetPositionCompareParameter(KeyHandle, NodeId, operationalMode, intervalMode, directionDependency, intervalWidth,
                                                intervalRepetitions, pulseWidth, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsSetPositionCompareParameter failed!", ErrorCode);
            }
        }

        /// <summary>
        /// Values come back through the ref arguments, and they should be used only when no
        /// exception is thrown.
        /// </summary>
        public void GetPositionCompareParameter(ref EPositionCompareOperationalMode operationalMode, ref EPositionCompareIntervalMode intervalMode,
                                    ref EPositionCompareDirectionDependency directionDependency, ref ushort intervalWidth, ref ushort intervalRepetitions,
                                    ref ushort pulseWidth)
        {
            if (VcsWrapper.Device.VcsGetPositionCompareParameter(KeyHandle, NodeId, ref operationalMode, ref intervalMode, ref directionDependency, ref intervalWidth,
                                                ref intervalRepetitions, ref pulseWidth, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetPositionCompareParameter failed!", ErrorCode);
            }
        }

        /// <summary>
        /// The output number and int polarity go through unchanged, while DeactivatePositionCompare
        /// takes only the output number.
        /// </summary>
        public void ActivatePositionCompare(ushort digitalOutputNumber, int polarity)
        {
            if (VcsWrapper.Device.VcsActivatePositionCompare(KeyHandle, NodeId, digitalOutputNumber, polarity, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsActivatePositionCompare failed!", ErrorCode);
            }
        }

        public void DeactivatePositionCompare(ushort digitalOutputNumber)
        {
            if (VcsWrapper.Device.VcsDeactivatePositionCompare(KeyHandle, NodeId, digitalOutputNumber, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsDeactivatePositionCompare failed!", ErrorCode);
            }
        }

        public void EnablePositionCompare()
        {
            if (VcsWrapper.Device.VcsEnablePositionCompare(KeyHandle, NodeId, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsEnablePositionCompare failed!", ErrorCode);
            }
        }

        public void DisablePositionCompare()
        {
            if (VcsWrapper.Device.VcsDisablePositionCompare(KeyHandle, NodeId, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsDisablePositionCompare failed!", ErrorCode);
            }
        }

        /// <summary>
        /// The signed 32-bit reference position is forwarded without conversion.
        /// </summary>
        public void SetPositionCompareReferencePosition(Int32 referencePosition)
        {
            if (VcsWrapper.Device.VcsSetPositionCompareReferencePosition(KeyHandle, NodeId, referencePosition, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsSetPositionCompareReferencePosition failed!", ErrorCode);
            }
        }
    }
}
