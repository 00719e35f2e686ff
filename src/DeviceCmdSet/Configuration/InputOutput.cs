/*
 * Configures the digital and analog inputs and outputs of one node. Each method forwards its
 * arguments in order to the matching VcsWrapper.Device call, together with the stored key handle
 * and node id. A zero return is treated as failure and raises a DeviceException with the ErrorCode
 * that the wrapper received by reference.
 */
using EposCmd.Net.VcsWrapper;

namespace EposCmd.Net.DeviceCmdSet.Configuration
{
    /// <summary>
    /// The class contains functionality to access all input/output configuration commands.
    /// </summary>
    public class InputOutput : DeviceCommandGroup
    {
        public InputOutput(int keyHandle, ushort nodeId)
        {
            KeyHandle = keyHandle;
            NodeId = nodeId;
        }

        /// <summary>
        /// The input is picked by digitalInputNb; mask, polarity and executionMask are passed on as
        /// plain ints, with no checking here.
        /// </summary>
        public void DigitalInputConfiguration(ushort digitalInputNb, EDigitalInputConfiguration configuration, int mask, int polarity, int executionMask)
        {
            if (VcsWrapper.Device.VcsDigitalInputConfiguration(KeyHandle, NodeId, digitalInputNb, configuration, mask, polarity, executionMask, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsDigitalInputConfiguration failed!", ErrorCode);
            }
        }

        /// <summary>
        /// Unlike the input variant, this takes a state value and no execution mask; all ints go to
        /// the wrapper unchanged.
        /// </summary>
        public void DigitalOutputConfiguration(ushort digitalOutputNb, EDigitalOutputConfiguration configuration, int state, int mask, int polarity)
        {
            if (VcsWrapper.Device.VcsDigitalOutputConfiguration(KeyHandle, NodeId, digitalOutputNb, configuration, state, mask, polarity, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsDigitalOutputConfiguration failed!", ErrorCode);
            }
        }

        public void AnalogInputConfiguration(ushort analogInputNb, EAnalogInputConfiguration configuration, int executionMask)
        {
            if (VcsWrapper.Device.VcsAnalogInputConfiguration(KeyHandle, NodeId, analogInputNb, configuration, executionMask, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsAnalogInputConfiguration failed!", ErrorCode);
            }
        }

        /// <summary>
        /// Only the output number and its configuration are sent, with no mask or polarity.
        /// </summary>
        public void AnalogOutputConfiguration(ushort analogOutputNb, EAnalogOutputConfiguration configuration)
        {
            if (VcsWrapper.Device.VcsAnalogOutputConfiguration(KeyHandle, NodeId, analogOutputNb, configuration, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsAnalogOutputConfiguration failed!", ErrorCode);
            }
        }
    }
}
