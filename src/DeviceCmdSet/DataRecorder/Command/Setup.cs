/*
 * Forwards the data recorder setup calls for one KeyHandle and NodeId to the native driver. Each
 * method passes the inherited ErrorCode field by ref and throws a DeviceException carrying it when
 * the driver returns 0, so a failed call never returns normally.
 */
namespace EposCmd.Net.DeviceCmdSet.DataRecorder.Command
{
    /// <summary>
    /// The class contains the commands that set up the data recorder: parameters, triggers and
    /// channels.
    /// </summary>
    public class Setup : DeviceCommandGroup
    {
        /// <summary>
        /// The handle and node id are stored once here and reused by every call; nothing checks
        /// them before the driver receives them.
        /// </summary>
        public Setup(int keyHandle, ushort nodeId)
        {
            KeyHandle = keyHandle;
            NodeId = nodeId;
        }

        public void SetRecorderParameter(ushort samplingPeriod, ushort numberOfPrecedingSamples)
        {
            // Both values go to the driver unchanged; no range check is made on this side.
            if (VcsWrapper.Device.VcsSetRecorderParameter(KeyHandle, NodeId, samplingPeriod, numberOfPrecedingSamples, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsSetRecorderParameter failed!", ErrorCode);
            }
        }

        public void GetRecorderParameter(ref ushort samplingPeriod, ref ushort numberOfPrecedingSamples)
        {
            // The caller's two variables are written by the driver through the ref arguments.
            if (VcsWrapper.Device.VcsGetRecorderParameter(KeyHandle, NodeId, ref samplingPeriod, ref numberOfPrecedingSamples, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetRecorderParameter failed!", ErrorCode);
            }
        }

        public void EnableTrigger(EDataRecorderTriggerType triggerType)
        {
            if (VcsWrapper.Device.VcsEnableTrigger(KeyHandle, NodeId, triggerType, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsEnableTrigger failed!", ErrorCode);
            }
        }

        public void DisableAllTriggers()
        {
            if (VcsWrapper.Device.VcsDisableAllTriggers(KeyHandle, NodeId, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsDisableAllTriggers failed!", ErrorCode);
            }
        }

        /// <summary>
        /// The channel records the object at objectIndex and objectSubIndex, objectSize bytes wide.
        /// </summary>
        public void ActivateChannel(byte channelNumber, ushort objectIndex, byte objectSubIndex, byte objectSize)
        {
            // The arguments map one to one onto VCS_ActivateChannel; channelNumber is a byte, so a
            // channel above 255 cannot be passed.
            if (VcsWrapper.Device.VcsActivateChannel(KeyHandle, NodeId, channelNumber, objectIndex, objectSubIndex, objectSize, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsActivateChannel failed!", ErrorCode);
            }
        }

        public void DeactivateAllChannels()
        {
            // Takes no channel number, unlike ActivateChannel, so the driver receives only the
            // handle and node id.
            if (VcsWrapper.Device.VcsDeactivateAllChannels(KeyHandle, NodeId, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsDeactivateAllChannels failed!", ErrorCode);
            }
        }
    }
}
