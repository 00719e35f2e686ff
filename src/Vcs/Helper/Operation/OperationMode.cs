/*
 * Sets or reads which operation mode a node runs in through VcsWrapper.Device. Reading fills the
 * ref EOperationMode argument. Any nonzero native result is reported as true, with errors left in
 * ErrorCode.
 */
using EposCmd.Net;

namespace EposCmd.Net.Vcs.Helper.Operation
{
    internal class OperationMode:EposCmd.Net.ErrorHandling
    {
        public bool VcsSetOperationMode(int keyHandle, ushort nodeId, EOperationMode operationMode)
        {
            return VcsWrapper.Device.VcsSetOperationMode(keyHandle, nodeId, operationMode, ref ErrorCode) != 0;
        }

        public bool VcsGetOperationMode(int keyHandle, ushort nodeId, ref EOperationMode operationMode)
        {
            return VcsWrapper.Device.VcsGetOperationMode(keyHandle, nodeId, ref operationMode, ref ErrorCode) != 0;
        }
    }
}
