/*
 * Sets and reads the maximum following error as a uint for the device named by each call's
 * arguments; both methods report success as a bool and leave failures in the inherited ErrorCode.
 */
using EposCmd.Net;

namespace EposCmd.Net.Vcs.Helper.Configuration
{
    class Safety : ErrorHandling
    {
        public bool VcsSetMaxFollowingError(int keyHandle, ushort nodeId, uint maxFollowingError)
        {
            return VcsWrapper.Device.VcsSetMaxFollowingError(keyHandle, nodeId, maxFollowingError, ref ErrorCode) != 0;
        }

        public bool VcsGetMaxFollowingError(int keyHandle, ushort nodeId, ref uint maxFollowingError)
        {
            return VcsWrapper.Device.VcsGetMaxFollowingError(keyHandle, nodeId, ref maxFollowingError, ref ErrorCode) !=
                   0;
        }
    }
}
