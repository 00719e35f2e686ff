/*
 * Changes and queries a node's device state through VcsWrapper.Device. Five calls act on the node:
 * reset, enable, disable, quick stop and clear fault. Four queries report whether it is enabled,
 * disabled, quick-stopped or in fault. Each query returns its answer as an int through a ref
 * argument, separate from the bool that says whether the call itself worked. Every call leaves its
 * failure code in the inherited ErrorCode.
 */
using EposCmd.Net;

namespace EposCmd.Net.Vcs.Helper.Operation
{
    internal class StateMachine:EposCmd.Net.ErrorHandling
    {
        public bool VcsResetDevice(int keyHandle, ushort nodeId)
        {
            return VcsWrapper.Device.VcsResetDevice(keyHandle, nodeId, ref ErrorCode) != 0;
        }

        public bool VcsSetEnableState(int keyHandle, ushort nodeId)
        {
            return VcsWrapper.Device.VcsSetEnableState(keyHandle, nodeId, ref ErrorCode) != 0;
        }

        public bool VcsSetDisableState(int keyHandle, ushort nodeId)
        {
            return VcsWrapper.Device.VcsSetDisableState(keyHandle, nodeId, ref ErrorCode) != 0;
        }

        public bool VcsSetQuickStopState(int keyHandle, ushort nodeId)
        {
            return VcsWrapper.Device.VcsSetQuickStopState(keyHandle, nodeId, ref ErrorCode) != 0;
        }

        public bool VcsClearFault(int keyHandle, ushort nodeId)
        {
            return VcsWrapper.Device.VcsClearFault(keyHandle, nodeId, ref ErrorCode) != 0;
        }

        /// <summary>
        /// A true return with isEnabled zero means the query worked and reported zero. A false
        /// return means the query itself failed, so check ErrorCode instead.
        /// </summary>
        public bool VcsGetEnableState(int keyHandle, ushort nodeId, ref int isEnabled)
        {
            return VcsWrapper.Device.VcsGetEnableState(keyHandle, nodeId, ref isEnabled, ref ErrorCode) != 0;
        }

        public bool VcsGetDisableState(int keyHandle, ushort nodeId, ref int isDisabled)
        {
            return VcsWrapper.Device.VcsGetDisableState(keyHandle, nodeId, ref isDisabled, ref ErrorCode) != 0;
        }

        public bool VcsGetQuickStopState(int keyHandle, ushort nodeId, ref int isQuickStopped)
        {
            return VcsWrapper.Device.VcsGetQuickStopState(keyHandle, nodeId, ref isQuickStopped, ref ErrorCode) != 0;
        }

        public bool VcsGetFaultState(int keyHandle, ushort nodeId, ref int isInFault)
        {
            return VcsWrapper.Device.VcsGetFaultState(keyHandle, nodeId, ref isInFault, ref ErrorCode) != 0;
        }
    }
}
