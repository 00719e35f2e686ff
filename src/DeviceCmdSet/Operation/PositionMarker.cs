/*
 * Controls position-marker capture on one device node. It sets the edge type and mode, binds the
 * marker to a digital input, and reads or resets the captured count and positions. Every method is
 * a single VcsWrapper.Device call using the stored handle and node id, and a 0 return throws
 * DeviceException with ErrorCode. Results come back through ref arguments instead of return
 * values, and nothing is cached locally.
 */
using System;

namespace EposCmd.Net.DeviceCmdSet.Operation
{
    public class PositionMarker : DeviceCommandGroup
    {
        public PositionMarker(int keyHandle, UInt16 nodeId)
        {
            KeyHandle = keyHandle;
            NodeId = nodeId;
        }

        public void SetPositionMarkerParameter(EPositionMarkerEdgeType positionMarkerEdgeType, EPositionMarkerMode positionMarkerMode)
        {
            if (VcsWrapper.Device.VcsSetPositionMarkerParameter(KeyHandle, NodeId, positionMarkerEdgeType, positionMarkerMode,
                                                ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsSetPositionMarkerParameter failed!", ErrorCode);
            }
        }

        /// <summary>
        /// Both enums are filled through ref, matching the argument order of
        /// SetPositionMarkerParameter.
        /// </summary>
        public void GetPositionMarkerParameter(ref EPositionMarkerEdgeType positionMarkerEdgeType, ref EPositionMarkerMode positionMarkerMode)
        {
            if (VcsWrapper.Device.VcsGetPositionMarkerParameter(KeyHandle, NodeId, ref positionMarkerEdgeType, ref positionMarkerMode,
                                                ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetPositionMarkerParameter failed!", ErrorCode);
            }
        }

        public void ActivatePositionMarker(ushort digitalInputNumber, int polarity)
        {
            if (VcsWrapper.Device.VcsActivatePositionMarker(KeyHandle, NodeId, digitalInputNumber, polarity, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsActivatePositionMarker failed!", ErrorCode);
            }
        }

        public void DeactivatePositionMarker(ushort digitalInputNumber)
        {
            if (VcsWrapper.Device.VcsDeactivatePositionMarker(KeyHandle, NodeId, digitalInputNumber, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsDeactivatePositionMarker failed!", ErrorCode);
            }
        }

        /// <summary>
        /// The count is written into the caller's variable, not returned.
        /// </summary>
        public void ReadPositionMarkerCounter(ref UInt16 count)
        {
            if (VcsWrapper.Device.VcsReadPositionMarkerCounter(KeyHandle, NodeId, ref count, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsReadPositionMarkerCounter failed!", ErrorCode);
            }
        }

        /// <summary>
        /// counterIndex is passed through unchecked, so an index the device refuses shows up only
        /// as a DeviceException.
        /// </summary>
        public void ReadPositionMarkerCapturedPosition(UInt16 counterIndex, ref Int32 capturedPosition)
        {
            if (VcsWrapper.Device.VcsReadPositionMarkerCapturedPosition(KeyHandle, NodeId, counterIndex, ref capturedPosition, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsReadPositionMarkerCapturedPosition failed!", ErrorCode);
            }
        }

        /// <summary>
        /// This class keeps no count of its own, so nothing local needs clearing alongside the
        /// device reset.
        /// </summary>
        public void ResetPositionMarkerCounter()
        {
            if (VcsWrapper.Device.VcsResetPositionMarkerCounter(KeyHandle, NodeId, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsResetPositionMarkerCounter failed!", ErrorCode);
            }
        }
    }
}
