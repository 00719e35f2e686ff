/*
 * Configures a node's digital inputs, digital outputs and analog inputs by passing every argument
 * unchanged to VcsWrapper.Device. No number, mask or polarity is checked or converted here. Each
 * method turns a nonzero native result into true and leaves the failure reason in the inherited
 * ErrorCode.
 */
namespace EposCmd.Net.Vcs.Helper.Configuration
{
    internal class InputOutput : ErrorHandling
    {
        #region Methods

        #region Write-Methods

        public bool VcsDigitalInputConfiguration(int keyHandle, ushort nodeId, ushort digitalInputNb, EDigitalInputConfiguration configuration, 
                                                 int mask, int polarity, int executionMask)
        {
            return VcsWrapper.Device.VcsDigitalInputConfiguration(keyHandle, nodeId, digitalInputNb, 
                                                                  configuration, mask, polarity, 
                                                                  executionMask, ref ErrorCode) != 0;
        }

        /// <summary>
        /// The int arguments here come in the order state, mask, polarity, while the digital input
        /// method takes mask, polarity, executionMask. Because every one of them is an int,
        /// swapping them still compiles.
        /// </summary>
        public bool VcsDigitalOutputConfiguration(int keyHandle, ushort nodeId, ushort digitalOutputNb, EDigitalOutputConfiguration configuration, 
                                                 int state, int mask, int polarity)
        {
            return VcsWrapper.Device.VcsDigitalOutputConfiguration(keyHandle, nodeId, digitalOutputNb, 
                                                                   configuration, state, mask, 
                                                                   polarity, ref ErrorCode) != 0;
        }

        public bool VcsAnalogInputConfiguration(int keyHandle, ushort nodeId, ushort analogInputNb, 
                                                EAnalogInputConfiguration configuration, int executionMask)
        {
            return VcsWrapper.Device.VcsAnalogInputConfiguration(keyHandle, nodeId, analogInputNb, 
                                                                 configuration, executionMask, ref ErrorCode) != 0;
        }

        #endregion

        #endregion
    }
}
