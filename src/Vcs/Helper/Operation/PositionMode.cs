/*
 * Activates position mode on a node and sets or reads its int position setpoint through
 * VcsWrapper.Device. It also exposes the analog setpoint calls through Advanced. The
 * AdvancedPositionMode is created once in the constructor, so Advanced always returns the same
 * object. Read the error code of a failed Advanced call from that object.
 */
using EposCmd.Net;

namespace EposCmd.Net.Vcs.Helper.Operation
{
    internal class PositionMode : EposCmd.Net.ErrorHandling
    {
        private readonly AdvancedPositionMode _advancedPositionMode;

        public PositionMode()
        {
            _advancedPositionMode = new AdvancedPositionMode();
        }

        public AdvancedPositionMode Advanced
        {
            get { return _advancedPositionMode; }
        }

        public bool VcsActivatePositionMode(int keyHandle, ushort nodeId)
        {
            return VcsWrapper.Device.VcsActivatePositionMode(keyHandle, nodeId, ref ErrorCode) != 0;
        }

        public bool VcsSetPositionMust(int keyHandle, ushort nodeId, int positionMust)
        {
            return VcsWrapper.Device.VcsSetPositionMust(keyHandle, nodeId, positionMust, ref ErrorCode) != 0;
        }

        public bool VcsGetPositionMust(int keyHandle, ushort nodeId, ref int positionMust)
        {
            return VcsWrapper.Device.VcsGetPositionMust(keyHandle, nodeId, ref positionMust, ref ErrorCode) != 0;
        }
    }
}
