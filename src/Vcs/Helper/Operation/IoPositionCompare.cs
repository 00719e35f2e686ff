/*
 * Wraps two related Device feature sets: position compare, which takes a digital output number,
 * and position marker, which takes a digital input number. Both follow the same pattern: a Set and
 * Get parameter pair plus activate and deactivate per pin number. Compare adds an enable/disable
 * pair and a reference position; marker adds a counter read, a captured-position read and a
 * counter reset. Each method returns true when the native result is nonzero and passes the
 * inherited ErrorCode by reference.
 */
namespace EposCmd.Net.Vcs.Helper.Operation
{
	using EposCmd.Net.VcsWrapper;

	internal class IoPositionCompare : ErrorHandling
    {
        /// <summary>
        /// The three enum modes and three ushort values go through unchanged; intervalWidth,
        /// intervalRepetitions and pulseWidth are therefore limited to 0 through 65535.
        /// </summary>
        public bool VcsSetPositionCompareParameter(int keyHandle, ushort nodeId,
            EPositionCompareOperationalMode operationalMode, EPositionCompareIntervalMode intervalMode,
            EPositionCompareDirectionDependency directionDependency, ushort intervalWidth, ushort intervalRepetitions, ushort pulseWidth)
        {
            return Device.VcsSetPositionCompareParameter(keyHandle, nodeId, operationalMode, intervalMode, directionDependency, intervalWidth, intervalRepetitions, pulseWidth, ref ErrorCode) != 0;
        }

        /// <summary>
        /// Mirrors the setter with every argument as ref, so one call returns all six values.
        /// </summary>
        public bool VcsGetPositionCompareParameter(int keyHandle, ushort nodeId,
            ref EPositionCompareOperationalMode operationalMode, ref EPositionCompareIntervalMode intervalMode,
            ref EPositionCompareDirectionDependency directionDependency, ref ushort intervalWidth, ref ushort intervalRepetitions, ref ushort pulseWidth)
        {
            return Device.VcsGetPositionCompareParameter(keyHandle, nodeId, ref operationalMode, ref intervalMode, ref directionDependency, ref intervalWidth, ref intervalRepetitions, ref pulseWidth, ref ErrorCode) != 0;
        }

        /// <summary>
        /// polarity is a plain int here, not an enum or bool, and is passed as is; deactivation
        /// takes only the output number.
        /// </summary>
        public bool VcsActivatePositionCompare(int keyHandle, ushort nodeId, ushort digitalOutputNumber, int polarity)
        {
            return Device.VcsActivatePositionCompare(keyHandle, nodeId, digitalOutputNumber, polarity, ref ErrorCode) != 0;
        
        }

        public bool VcsDeactivatePositionCompare(int keyHandle, ushort nodeId, ushort digitalOutputNumber)
        {
            return Device.VcsDeactivatePositionCompare(keyHandle, nodeId, digitalOutputNumber, ref ErrorCode) != 0;
        
        }

        /// <summary>
        /// Enable and disable take no output number, unlike activate and deactivate.
        /// </summary>
        public bool VcsEnablePositionCompare(int keyHandle, ushort nodeId)
        {
            return Device.VcsEnablePositionCompare(keyHandle, nodeId, ref ErrorCode) != 0;
        }

        public bool VcsDisablePositionCompare(int keyHandle, ushort nodeId)
        {
            return Device.VcsDisablePositionCompare(keyHandle, nodeId, ref ErrorCode) != 0;
        }

        /// <summary>
        /// referencePosition is a signed int, so negative positions pass through this wrapper.
        /// </summary>
        public bool VcsSetPositionCompareReferencePosition(int keyHandle, ushort nodeId, int referencePosition)
        {
            return Device.VcsSetPositionCompareReferencePosition(keyHandle, nodeId, referencePosition, ref ErrorCode) != 0;
        }

        /// <summary>
        /// The edge type and mode are enum values passed unchanged; VcsGetPositionMarkerParameter
        /// returns the same pair by ref.
        /// </summary>
        public bool VcsSetPositionMarkerParameter(int keyHandle, ushort nodeId, EPositionMarkerEdgeType positionMarkerEdgeType, 
            EPositionMarkerMode positionMarkerMode)
        {
            return Device.VcsSetPositionMarkerParameter(keyHandle, nodeId, positionMarkerEdgeType, positionMarkerMode, ref ErrorCode) != 0;
        }

        public bool VcsGetPositionMarkerParameter(int keyHandle, ushort nodeId,
            ref EPositionMarkerEdgeType positionMarkerEdgeType, ref EPositionMarkerMode positionMarkerMode)
        {
            return Device.VcsGetPositionMarkerParameter(keyHandle, nodeId, ref positionMarkerEdgeType, ref positionMarkerMode, ref ErrorCode) != 0;
        }

        /// <summary>
        /// Same shape as VcsActivatePositionCompare, but the number names a digital input; polarity
        /// is again a plain int.
        /// </summary>
        public bool VcsActivatePositionMarker(int keyHandle, ushort nodeId, ushort digitalInputNumber, int polarity)
        {
            return Device.VcsActivatePositionMarker(keyHandle, nodeId, digitalInputNumber, polarity, ref ErrorCode) != 0;
        
        }

        public bool VcsDeactivatePositionMarker(int keyHandle, ushort nodeId, ushort digitalInputNumber)
        {
            return Device.VcsDeactivatePositionMarker(keyHandle, nodeId, digitalInputNumber, ref ErrorCode) != 0;
        
        }

        /// <summary>
        /// count is a ushort; VcsReadPositionMarkerCapturedPosition takes a ushort counterIndex to
        /// pick one captured position.
        /// </summary>
        public bool VcsReadPositionMarkerCounter(int keyHandle, ushort nodeId, ref ushort count)
        {
            return Device.VcsReadPositionMarkerCounter(keyHandle, nodeId, ref count, ref ErrorCode) != 0;
        
        }

        /// <summary>
        /// The captured position comes back as a signed int through the ref parameter.
        /// </summary>
        public bool VcsReadPositionMarkerCapturedPosition(int keyHandle, ushort nodeId, ushort counterIndex, ref int capturedPosition)
        {
            return Device.VcsReadPositionMarkerCapturedPosition(keyHandle, nodeId, counterIndex, ref capturedPosition, ref ErrorCode) != 0;
        }

        /// <summary>
        /// Takes no index, so there is no way here to reset a single counter entry.
        /// </summary>
        public bool VcsResetPositionMarkerCounter(int keyHandle, ushort nodeId)
        {
            return Device.VcsResetPositionMarkerCounter(keyHandle, nodeId, ref ErrorCode) != 0;
        }
    }
}
