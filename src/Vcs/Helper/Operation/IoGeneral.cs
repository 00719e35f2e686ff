/*
 * Wraps general digital and analog I/O calls over Device, returning true when the native result is
 * nonzero and passing the inherited ErrorCode by reference.
 */
namespace EposCmd.Net.Vcs.Helper.Operation
{
	using EposCmd.Net.VcsWrapper;

	internal class IoGeneral : ErrorHandling
    {
        /// <summary>
        /// The whole set of inputs comes back as one ushort; the outputs use the same shape in
        /// VcsGetAllDigitalOutputs and VcsSetAllDigitalOutputs.
        /// </summary>
        public bool VcsGetAllDigitalInputs(int keyHandle, ushort nodeId, ref ushort inputs)
        {
            return Device.VcsGetAllDigitalInputs(keyHandle, nodeId, ref inputs, ref ErrorCode) != 0;
        
        }
        public bool VcsGetAllDigitalOutputs(int keyHandle, ushort nodeId, ref ushort outputs)
        {
            return Device.VcsGetAllDigitalOutputs(keyHandle, nodeId, ref outputs, ref ErrorCode) != 0;
        
        }

        /// <summary>
        /// Writes the full ushort at once, so to change a single output read the current value with
        /// VcsGetAllDigitalOutputs first and keep the other bits.
        /// </summary>
        public bool VcsSetAllDigitalOutputs(int keyHandle, ushort nodeId, ushort outputs)
        {
            return Device.VcsSetAllDigitalOutputs(keyHandle, nodeId, outputs, ref ErrorCode) != 0;
        }

        /// <summary>
        /// inputNumber picks the input and the reading comes back as a ushort, 0 to 65535;
        /// VcsSetAnalogOutput uses the same width.
        /// </summary>
        public bool VcsGetAnalogInput(int keyHandle, ushort nodeId, ushort inputNumber, ref ushort analogValue)
        {
            return Device.VcsGetAnalogInput(keyHandle, nodeId, inputNumber, ref analogValue, ref ErrorCode) != 0;
        
        }


        public bool VcsSetAnalogOutput(int keyHandle, ushort nodeId, ushort outputNumber, ushort analogValue)
        {
            return Device.VcsSetAnalogOutput(keyHandle, nodeId, outputNumber, analogValue, ref ErrorCode) != 0;
        }
    }
}
