/*
 * Reads a node's device errors through VcsWrapper.Device. VcsGetNbOfDeviceError gives how many
 * entries exist and VcsGetDeviceErrorCode fetches the code at one index, so read the count first
 * to bound the indices. VcsGetErrorInfo turns a code into text.
 */
using EposCmd.Net;

namespace EposCmd.Net.Vcs.Helper.Operation
{
    internal class ErrorHandling:EposCmd.Net.ErrorHandling
    {
        public bool VcsGetNbOfDeviceError(int keyHandle, ushort nodeId, ref byte deviceError)
        {
            return VcsWrapper.Device.VcsGetNbOfDeviceError(keyHandle, nodeId, ref deviceError, ref ErrorCode) != 0;
        }

        public bool VcsGetDeviceErrorCode(int keyHandle, ushort nodeId, byte deviceErrorIndex, ref uint deviceErrorCode)
        {
            return VcsWrapper.Device.VcsGetDeviceErrorCode(keyHandle, nodeId, deviceErrorIndex, ref deviceErrorCode, ref ErrorCode) != 0;
        }

        /// <summary>
        /// Unlike every other method here, this one passes no ErrorCode and succeeds only when the
        /// native result is exactly 1, so any other nonzero value returns false. errorInfo is
        /// replaced through its ref argument.
        /// </summary>
        public bool VcsGetErrorInfo(uint errorCodeValue, ref string errorInfo, ushort maxStrSize)
        {
            return VcsWrapper.Device.VcsGetErrorInfo(errorCodeValue, ref errorInfo, maxStrSize) == 1;
        }
    }
}
