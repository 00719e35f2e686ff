/*
 * Sets or reads one gain of a chosen controller on a node through VcsWrapper.Device. A nonzero
 * native result is reported as true, and the device error is left in the inherited ErrorCode.
 */
namespace EposCmd.Net.Vcs.Helper.Configuration
{
    internal class ControllerGain : ErrorHandling
    {
        public bool VcsSetControllerGain(int keyHandle, ushort nodeId, EController controller, EGain gain, ulong value)
        {
            return VcsWrapper.Device.VcsSetControllerGain(keyHandle, nodeId, controller, gain, value, ref ErrorCode) != 0;
        }

        public bool VcsGetControllerGain(int keyHandle, ushort nodeId, EController controller, EGain gain, ref ulong value)
        {
            return VcsWrapper.Device.VcsGetControllerGain(keyHandle, nodeId, controller, gain, ref value, ref ErrorCode) != 0;
        }
    }
}
