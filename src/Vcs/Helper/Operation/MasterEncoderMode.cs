/*
 * Activates master encoder mode on a node and writes or reads its parameters through
 * VcsWrapper.Device. The parameters are a scaling ratio given as numerator and denominator, a
 * polarity byte, and uint velocity and acceleration limits. Set and get take the same arguments in
 * the same order. Each method returns true for a nonzero native result and leaves failures in the
 * inherited ErrorCode.
 */
using EposCmd.Net;

namespace EposCmd.Net.Vcs.Helper.Operation
{
    internal class MasterEncoderMode : EposCmd.Net.ErrorHandling
    {
        public bool VcsActivateMasterEncoderMode(int keyHandle, ushort nodeId)
        {
            return VcsWrapper.Device.VcsActivateMasterEncoderMode(keyHandle, nodeId, ref ErrorCode) != 0;
        }

        public bool VcsSetMasterEncoderParameter(int keyHandle, ushort nodeId, ushort scalingNumerator, ushort scalingDenominator, byte polarity, uint maxVelocity, uint maxAcceleration)
        {
            return VcsWrapper.Device.VcsSetMasterEncoderParameter(keyHandle, nodeId, scalingNumerator, scalingDenominator, polarity, maxVelocity, maxAcceleration, ref ErrorCode) != 0;
        }

        public bool VcsGetMasterEncoderParameter(int keyHandle, ushort nodeId, ref ushort scalingNumerator, ref ushort scalingDenominator, ref byte polarity, ref uint maxVelocity, ref uint maxAcceleration)
        {
            return VcsWrapper.Device.VcsGetMasterEncoderParameter(keyHandle, nodeId, ref scalingNumerator, ref scalingDenominator, ref polarity, ref maxVelocity, ref maxAcceleration, ref ErrorCode) != 0;
        }
    }
}
