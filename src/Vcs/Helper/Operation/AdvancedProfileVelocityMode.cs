/*
 * Enables a node's velocity window, given as a uint window size and a ushort time, or disables it,
 * by calling VcsWrapper.Device. A nonzero result becomes true, and failures leave their code in
 * ErrorCode.
 */
using EposCmd.Net;

namespace EposCmd.Net.Vcs.Helper.Operation
{
    internal class AdvancedProfileVelocityMode : EposCmd.Net.ErrorHandling
    {
        public bool VcsEnableVelocityWindow(int keyHandle, ushort nodeId, uint velocityWindow, ushort velocityWindowTime)
        {
            return VcsWrapper.Device.VcsEnableVelocityWindow(keyHandle, nodeId, velocityWindow, velocityWindowTime, ref ErrorCode) != 0;
        }

        public bool VcsDisableVelocityWindow(int keyHandle, ushort nodeId)
        {
            return VcsWrapper.Device.VcsDisableVelocityWindow(keyHandle, nodeId, ref ErrorCode) != 0;
        }
    }
}
