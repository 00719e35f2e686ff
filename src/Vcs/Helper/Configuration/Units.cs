/*
 * Sets and reads the velocity units as a pair of enums, dimension and notation, for the device
 * named by each call's handle and node ID. Success comes back as a bool, and the cause of a
 * failure in the inherited ErrorCode.
 */
using EposCmd.Net;

namespace EposCmd.Net.Vcs.Helper.Configuration
{
    class Units : ErrorHandling
    {
        public bool VcsSetVelocityUnits(int keyHandle, ushort nodeId, EVelocityDimension velDimension,
            EVelocityNotation velNotation)
        {
            return VcsWrapper.Device.VcsSetVelocityUnits(keyHandle, nodeId, velDimension, velNotation, ref ErrorCode) !=
                   0;
        }

        public bool VcsGetVelocityUnits(int keyHandle, ushort nodeId, ref EVelocityDimension velDimension,
            ref EVelocityNotation velNotation)
        {
            return VcsWrapper.Device.VcsGetVelocityUnits(keyHandle, nodeId, ref velDimension, ref velNotation,
                ref ErrorCode) != 0;
        }
    }
}
