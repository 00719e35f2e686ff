/*
 * Velocity counterpart of PositionRegulator: reads and writes controller gains and feed-forward
 * values with the handle and node ID passed per call. Each method returns true for a nonzero
 * native result and keeps the error in the inherited ErrorCode.
 */
using EposCmd.Net;

namespace EposCmd.Net.Vcs.Helper.Configuration
{
    class VelocityRegulator : ErrorHandling
    {
        /// <summary>
        /// Only p and i gains exist here, unlike the three-gain position setter; the getter below
        /// returns the same pair in the same order.
        /// </summary>
        public bool VcsSetVelocityRegulatorGain(int keyHandle, ushort nodeId, ushort p, ushort i)
        {
            return VcsWrapper.Device.VcsSetVelocityRegulatorGain(keyHandle, nodeId, p, i, ref ErrorCode) != 0;
        }

        public bool VcsSetVelocityRegulatorFeedForward(int keyHandle, ushort nodeId, ushort velocityFeedForward,
            ushort accelerationFeedForward)
        {
            return VcsWrapper.Device.VcsSetVelocityRegulatorFeedForward(keyHandle, nodeId, velocityFeedForward,
                accelerationFeedForward, ref ErrorCode) != 0;
        }

        public bool VcsGetVelocityRegulatorGain(int keyHandle, ushort nodeId, ref ushort p, ref ushort i)
        {
            return VcsWrapper.Device.VcsGetVelocityRegulatorGain(keyHandle, nodeId, ref p, ref i, ref ErrorCode) != 0;
        }

        public bool VcsGetVelocityRegulatorFeedForward(int keyHandle, ushort nodeId, ref ushort velocityFeedForward,
            ref ushort accelerationFeedForward)
        {
            return VcsWrapper.Device.VcsGetVelocityRegulatorFeedForward(keyHandle, nodeId, ref velocityFeedForward,
                ref accelerationFeedForward, ref ErrorCode) != 0;
        }
    }
}
