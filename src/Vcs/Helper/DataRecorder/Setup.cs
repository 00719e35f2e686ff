/*
 * Wraps recorder configuration calls over Device: sampling parameters, triggers and channel
 * activation. Each returns true when the native result is nonzero and passes the inherited
 * ErrorCode by reference for the reason.
 */
namespace EposCmd.Net.Vcs.Helper.DataRecorder
{
	using EposCmd.Net.VcsWrapper;
	
	internal class Setup : ErrorHandling
    {
        public bool VcsSetRecorderParameter(int keyHandle, ushort nodeId, ushort samplingPeriod, ushort numberOfPrecedingSamples)
        {
            return Device.VcsSetRecorderParameter(keyHandle, nodeId, samplingPeriod, numberOfPrecedingSamples, ref ErrorCode) != 0;
        
        }

        /// <summary>
        /// Reads back the same two ushort values that VcsSetRecorderParameter takes, through ref
        /// parameters.
        /// </summary>
        public bool VcsGetRecorderParameter(int keyHandle, ushort nodeId, ref ushort samplingPeriod, ref ushort numberOfPrecedingSamples)
        {
            return Device.VcsGetRecorderParameter(keyHandle, nodeId, ref samplingPeriod, ref numberOfPrecedingSamples, ref ErrorCode) != 0;
        
        }

        /// <summary>
        /// triggerType is passed unchanged; there is no per-trigger disable here, only
        /// VcsDisableAllTriggers, which takes no trigger argument.
        /// </summary>
        public bool VcsEnableTrigger(int keyHandle, ushort nodeId, EDataRecorderTriggerType triggerType)
        {
            return Device.VcsEnableTrigger(keyHandle, nodeId, triggerType, ref ErrorCode) != 0;
        
        }
      
        public bool VcsDisableAllTriggers(int keyHandle, ushort nodeId)
        {
            return Device.VcsDisableAllTriggers(keyHandle, nodeId, ref ErrorCode) != 0;
        
        }

        /// <summary>
        /// channelNumber picks the recorder slot, and the object index, sub-index and byte size
        /// describe what it records; all are passed through without checks.
        /// VcsDeactivateAllChannels takes no channel number.
        /// </summary>
        public bool VcsActivateChannel(int keyHandle, ushort nodeId, byte channelNumber, ushort objectIndex, byte objectSubIndex, byte objectSize)
        {
            return Device.VcsActivateChannel(keyHandle, nodeId, channelNumber, objectIndex, objectSubIndex, objectSize, ref ErrorCode) != 0;
        }

        public bool VcsDeactivateAllChannels(int keyHandle, ushort nodeId)
        {
            return Device.VcsDeactivateAllChannels(keyHandle, nodeId, ref ErrorCode) != 0;
        }
    }
}
