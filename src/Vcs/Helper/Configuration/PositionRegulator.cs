/*
 * Reads and writes the position controller's p, i and d gains and its feed-forward values for the
 * device named by each call's handle and node ID. Every method returns true on a nonzero native
 * result and false otherwise, leaving the error in the inherited ErrorCode.
 */
using EposCmd.Net;

namespace EposCmd.Net.Vcs.Helper.Configuration
{
    class PositionRegulator : ErrorHandling
    {
        public bool VcsSetPositionRegulatorGain(int keyHandle, ushort nodeId, ushort p, ushort i, ushort d)
        {
            return VcsWrapper.Device.VcsSetPositionRegulatorGain(keyHandle, nodeId, p, i, d, ref ErrorCode) != 0;
        }

        /// <summary>
        /// Gains and feed-forward are separate native calls; setting one does not pass the other.
        /// </summary>
        public bool VcsSetPositionRegulatorFeedForward(int keyHandle, ushort nodeId, ushort velocityFeedForward,
            ushort accelerationFeedForward)
        {
            return VcsWrapper.Device.VcsSetPositionRegulatorFeedForward(keyHandle, nodeId, velocityFeedForward,
                accelerationFeedForward, ref ErrorCode) != 0;
        }

        /// <summary>
        /// p, i and d come back in the same order the setter takes them.
        /// </summary>
        public bool VcsGetPositionRegulatorGain(int keyHandle, ushort nodeId, ref ushort p, ref ushort i, ref ushort d)
        {
            return VcsWrapper.Device.VcsGetPositionRegulatorGain(keyHandle, nodeId, ref p, ref i, ref d, ref ErrorCode) !=
                   0;
        }

        public bool VcsGetPositionRegulatorFeedForward(int keyHandle, ushort nodeId, ref ushort velocityFeedForward,
            ref ushort accelerationFeedForward)
        {
            return VcsWrapper.Device.VcsGetPositionRegulatorFeedForward(keyHandle, nodeId, ref velocityFeedForward,
                ref accelerationFeedForward, ref ErrorCode) != 0;
        }
    }
}
