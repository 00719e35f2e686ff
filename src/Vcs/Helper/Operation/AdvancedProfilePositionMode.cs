/*
 * Enables a node's position window, given as a uint window size and a ushort time, or disables it,
 * by calling VcsWrapper.Device. A nonzero result becomes true, and failures leave their code in
 * ErrorCode.
 */
using EposCmd.Net;

namespace EposCmd.Net.Vcs.Helper.Operation
{
    internal class AdvancedProfilePositionMode:EposCmd.Net.ErrorHandling
    {
        public bool VcsEnablePositionWindow(int keyHandle, ushort nodeId, uint positionWindow, ushort positionWindowTime)
        {
            return VcsWrapper.Device.VcsEnablePositionWindow(keyHandle, nodeId, positionWindow, positionWindowTime, ref ErrorCode) != 0;
        }

        public bool VcsDisablePositionWindow(int keyHandle, ushort nodeId)
        {
            return VcsWrapper.Device.VcsDisablePositionWindow(keyHandle, nodeId, ref ErrorCode) != 0;
        }
    }
}
