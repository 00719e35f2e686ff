/*
 * Forwards the recorder's start, stop, forced trigger and status queries for one handle and node
 * to the native driver. Every call throws a DeviceException carrying ErrorCode when the driver
 * returns 0.
 */
namespace EposCmd.Net.DeviceCmdSet.DataRecorder.Command
{
    /// <summary>
    /// The class contains the commands that start, stop and trigger the data recorder and read
    /// its status.
    /// </summary>
    public class Status : DeviceCommandGroup
    {
        /// <summary>
        /// Stores the handle and node id used by every call below.
        /// </summary>
        public Status(int keyHandle, ushort nodeId)
        {
            KeyHandle = keyHandle;
            NodeId = nodeId;
        }

        public void StartRecorder()
        {
            if (VcsWrapper.Device.VcsStartRecorder(KeyHandle, NodeId, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsStartRecorder failed!", ErrorCode);
            }
        }

        public void StopRecorder()
        {
            if (VcsWrapper.Device.VcsStopRecorder(KeyHandle, NodeId, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsStopRecorder failed!", ErrorCode);
            }
        }

        public void ForceTrigger()
        {
            if (VcsWrapper.Device.VcsForceTrigger(KeyHandle, NodeId, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsForceTrigger failed!", ErrorCode);
            }
        }

        /// <summary>
        /// As with the state getters, only a reported 1 gives true.
        /// </summary>
        public bool IsRecorderRunning()
        {
            // Starts at 0, which reads as false if the driver leaves it untouched.
            int running = 0;

            // The driver writes the flag through the ref argument; on failure the method throws
            // and returns no value.
            if (VcsWrapper.Device.VcsIsRecorderRunning(KeyHandle, NodeId, ref running, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsIsRecorderRunning failed!", ErrorCode);
            }

            return running == 1;
        }

        public bool IsRecorderTriggered()
        {
            // Same pattern as IsRecorderRunning: the flag arrives by ref and is converted only
            // after the call has succeeded.
            int triggered = 0;

            if (VcsWrapper.Device.VcsIsRecorderTriggered(KeyHandle, NodeId, ref triggered, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsIsRecorderTriggered failed!", ErrorCode);
            }

            return triggered == 1;
        }
    }
}
