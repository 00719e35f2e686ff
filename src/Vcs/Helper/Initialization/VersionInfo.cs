/*
 * Wraps the driver and device version queries over Device, passing the inherited ErrorCode by
 * reference.
 */
namespace EposCmd.Net.Vcs.Helper.Initialization
{
	using EposCmd.Net.VcsWrapper;
	
	internal class VersionInfo : ErrorHandling
    {
        /// <summary>
        /// Success here means a native result of exactly 1, not just any nonzero value as in
        /// VcsGetVersion.
        /// </summary>
        private bool VcsGetDriverInfo(ref string libraryName, ref string libraryVersion)
        {
            return Device.VcsGetDriverInfo(ref libraryName, ref libraryVersion, ref ErrorCode) == 1;
        }

        /// <summary>
        /// The four version values come back through ref ushort parameters; the bool only reports
        /// whether the query succeeded.
        /// </summary>
        public bool VcsGetVersion(int keyHandle, ushort nodeId, ref ushort hardwareVersion, ref ushort softwareVersion, ref ushort applicationNumber, ref ushort applicationVersion)
        {
            return Device.VcsGetVersion(keyHandle, nodeId, ref hardwareVersion, ref softwareVersion, ref applicationNumber, ref applicationVersion, ref ErrorCode) != 0;
        
        }
    }
}
