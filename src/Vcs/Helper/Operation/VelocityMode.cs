/*
 * Activates velocity mode on a node and sets or reads its int velocity setpoint through
 * VcsWrapper.Device. It also exposes the analog setpoint calls through Advanced. The
 * AdvancedVelocityMode is created once in the constructor, so Advanced always returns the same
 * object. Read the error code of a failed Advanced call from that object.
 */
using EposCmd.Net;

namespace EposCmd.Net.Vcs.Helper.Operation
{
    internal class VelocityMode:EposCmd.Net.ErrorHandling
    {
        private readonly AdvancedVelocityMode _advancedVelocityMode;

        public VelocityMode()
        {
            _advancedVelocityMode = new AdvancedVelocityMode();
        }

        public AdvancedVelocityMode Advanced
        {
            get { return _advancedVelocityMode; }
        }

        public bool VcsActivateVelocityMode(int keyHandle, ushort nodeId)
        {
            return VcsWrapper.Device.VcsActivateVelocityMode(keyHandle, nodeId, ref ErrorCode) != 0;
        }

        public bool VcsSetVelocityMust(int keyHandle, ushort nodeId, int velocityMust)
        {
            return VcsWrapper.Device.VcsSetVelocityMust(keyHandle, nodeId, velocityMust, ref ErrorCode) != 0;
        }

        public bool VcsGetVelocityMust(int keyHandle, ushort nodeId, ref int velocityMust)
        {
            return VcsWrapper.Device.VcsGetVelocityMust(keyHandle, nodeId, ref velocityMust, ref ErrorCode) != 0;
        }
    }
}
