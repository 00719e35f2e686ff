namespace EposCmd.Net.Vcs.Helper.Configuration
{
    internal class CurrentRegulator : ErrorHandling
    {
        #region Methods

        #region Write-Methods

        public bool VcsSetCurrentRegulatorGain(int keyHandle, ushort nodeId, ushort p, ushort i)
        {
            return VcsWrapper.Device.VcsSetCurrentRegulatorGain(keyHandle, nodeId, p, i, ref ErrorCode) != 0;
        }
        
        #endregion

        #region Read-Methods

        /// <summary>
        /// p and i are overwritten in place by the native read, so keep copies if the old values
        /// are still needed.
        /// </summary>
        public bool VcsGetCurrentRegulatorGain(int keyHandle, ushort nodeId, ref ushort p, ref ushort i)
        {
            return VcsWrapper.Device.VcsGetCurrentRegulatorGain(keyHandle, nodeId, ref p, ref i, ref ErrorCode) != 0;
        }

        #endregion

        #endregion
    }
}
