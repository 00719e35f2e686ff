/*
 * Wraps current-mode calls over Device and owns one AdvancedCurrentMode, created in the
 * constructor and exposed through Advanced, so repeated access returns the same helper. Each call
 * returns true when the native result is nonzero.
 */
namespace EposCmd.Net.Vcs.Helper.Operation
{
	using EposCmd.Net.VcsWrapper;

	internal class CurrentMode : ErrorHandling
    {
        private readonly AdvancedCurrentMode _advanced;

        public CurrentMode()
        {
            _advanced = new AdvancedCurrentMode();
        }

        public AdvancedCurrentMode Advanced
        {
            get { return _advanced; }
        }

        public bool VcsActivateCurrentMode(int keyHandle, ushort nodeId)
        {
            return Device.VcsActivateCurrentMode(keyHandle, nodeId, ref ErrorCode) != 0;
        }

        /// <summary>
        /// The plain form takes a short setpoint, limited to -32768 through 32767, and the Ex form
        /// an int, so a value such as 40000 only fits VcsSetCurrentMustEx; the getters follow the
        /// same split.
        /// </summary>
        public bool VcsSetCurrentMust(int keyHandle, ushort nodeId, short currentMust)
        {
            return Device.VcsSetCurrentMust(keyHandle, nodeId, currentMust, ref ErrorCode) != 0;
        }

        public bool VcsSetCurrentMustEx(int keyHandle, ushort nodeId, int currentMust)
        {
            return Device.VcsSetCurrentMustEx(keyHandle, nodeId, currentMust, ref ErrorCode) != 0;
        }

        /// <summary>
        /// Reads back through a ref short, so this form matches VcsSetCurrentMust; use
        /// VcsGetCurrentMustEx for the int range.
        /// </summary>
        public bool VcsGetCurrentMust(int keyHandle, ushort nodeId, ref short currentMust)
        {
            return Device.VcsGetCurrentMust(keyHandle, nodeId, ref currentMust, ref ErrorCode) != 0;
        
        }
        public bool VcsGetCurrentMustEx(int keyHandle, ushort nodeId, ref int currentMust)
        {
            return Device.VcsGetCurrentMustEx(keyHandle, nodeId, ref currentMust, ref ErrorCode) != 0;
        
        }
    }
}
