/*
 * Wraps the recorder's run-control and state queries over Device, returning true when the native
 * result is nonzero and passing the inherited ErrorCode by reference.
 */
namespace EposCmd.Net.Vcs.Helper.DataRecorder
{
	using EposCmd.Net.VcsWrapper;
	
	internal class Status : ErrorHandling
    {
        public bool VcsStartRecorder(int keyHandle, ushort nodeId)
        {
            return Device.VcsStartRecorder(keyHandle, nodeId, ref ErrorCode) != 0;
        }

        public bool VcsStopRecorder(int keyHandle, ushort nodeId)
        {
            return Device.VcsStopRecorder(keyHandle, nodeId, ref ErrorCode) != 0;
        }

        public bool VcsForceTrigger(int keyHandle, ushort nodeId)
        {
            return Device.VcsForceTrigger(keyHandle, nodeId, ref ErrorCode) != 0;
        }

        /// <summary>
        /// running is an int flag, separate from the bool return: true only means the query
        /// succeeded, so a true result with running equal to 0 is still a valid answer.
        /// </summary>
        public bool VcsIsRecorderRunning(int keyHandle, ushort nodeId, ref int running)
        {
            return Device.VcsIsRecorderRunning(keyHandle, nodeId, ref running, ref ErrorCode) != 0;
        
        }

        /// <summary>
        /// Same split as VcsIsRecorderRunning: read triggered for the state and the return value
        /// for whether the query worked.
        /// </summary>
        public bool VcsIsRecorderTriggered(int keyHandle, ushort nodeId, ref int triggered)
        {
            return Device.VcsIsRecorderTriggered(keyHandle, nodeId, ref triggered, ref ErrorCode) != 0;
        
        }
    }
}
