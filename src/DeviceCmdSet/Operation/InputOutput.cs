/*
 * Exposes the digital and analog I/O commands of one device, plus two child command groups for
 * position compare and position marker. The constructor stores the handle and node ID and hands
 * the same pair to both children, so all three objects target one device. Each I/O method is a
 * single VcsWrapper.Device call whose zero return becomes a DeviceException with the ErrorCode the
 * call wrote. Reads come back through ref arguments, and writes pass their values straight
 * through.
 */
namespace EposCmd.Net.DeviceCmdSet.Operation
{
    public class InputOutput : DeviceCommandGroup
    {
        private readonly PositionCompare _positionCompare;
        private readonly PositionMarker _positionMarker;

        public InputOutput(int keyHandle, ushort nodeId)
        {
            KeyHandle = keyHandle;
            NodeId = nodeId;
            // The children are created eagerly and held in readonly fields, so the properties
            // below return the same instances every time.
            _positionCompare = new PositionCompare(keyHandle, nodeId);
            _positionMarker = new PositionMarker(keyHandle, nodeId);
        }

        public PositionCompare PositionCompare
        {
            get { return _positionCompare; }
        }

        public PositionMarker PositionMarker
        {
            get { return _positionMarker; }
        }

        /// <summary>
        /// All digital inputs arrive together in one ushort through the ref argument; outputs are
        /// likewise read and written as a single ushort.
        /// </summary>
        public void GetAllDigitalInputs(ref ushort inputs)
        {
            if (VcsWrapper.Device.VcsGetAllDigitalInputs(KeyHandle, NodeId, ref inputs, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetAllDigitalInputs failed!", ErrorCode);
            }
        }

        public void GetAllDigitalOutputs(ref ushort outputs)
        {
            if (VcsWrapper.Device.VcsGetAllDigitalOutputs(KeyHandle, NodeId, ref outputs, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetAllDigitalOutputs failed!", ErrorCode);
            }
        }

        public void SetAllDigitalOutputs(ushort outputs)
        {
            if (VcsWrapper.Device.VcsSetAllDigitalOutputs(KeyHandle, NodeId, outputs, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsSetAllDigitalOutputs failed!", ErrorCode);
            }
        }

        /// <summary>
        /// Each analog input has two reads: this one returns a ushort value, GetAnalogInputVoltage
        /// an int voltage; both select the input by inputNumber without checking it here.
        /// </summary>
        public void GetAnalogInput(ushort inputNumber, ref ushort analogValue)
        {
            if (VcsWrapper.Device.VcsGetAnalogInput(KeyHandle, NodeId, inputNumber, ref analogValue, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetAnalogInput failed!", ErrorCode);
            }
        }

        public void GetAnalogInputVoltage(ushort inputNumber, ref int voltageValue)
        {
            if (VcsWrapper.Device.VcsGetAnalogInputVoltage(KeyHandle, NodeId, inputNumber, ref voltageValue, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetAnalogInputVoltage failed!", ErrorCode);
            }
        }

        /// <summary>
        /// Unlike the two methods above, the state read is selected by an EAnalogInputConfiguration
        /// value instead of an input number.
        /// </summary>
        public void GetAnalogInputState(EAnalogInputConfiguration configuration, ref int stateValue)
        {
            if (VcsWrapper.Device.VcsGetAnalogInputState(KeyHandle, NodeId, configuration, ref stateValue, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetAnalogInputState failed!", ErrorCode);
            }
        }

        /// <summary>
        /// The analog outputs mirror the inputs: a ushort value, an int voltage, or a state
        /// selected by EAnalogOutputConfiguration, each written in one call.
        /// </summary>
        public void SetAnalogOutput(ushort outputNumber, ushort analogValue)
        {
            if (VcsWrapper.Device.VcsSetAnalogOutput(KeyHandle, NodeId, outputNumber, analogValue, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsSetAnalogOutput failed!", ErrorCode);
            }
        }

        public void SetAnalogOutputVoltage(ushort outputNumber, int voltageValue)
        {
            if (VcsWrapper.Device.VcsSetAnalogOutputVoltage(KeyHandle, NodeId, outputNumber, voltageValue, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsSetAnalogOutputVoltage failed!", ErrorCode);
            }
        }

        public void SetAnalogOutputState(EAnalogOutputConfiguration configuration, int stateValue)
        {
            if (VcsWrapper.Device.VcsSetAnalogOutputState(KeyHandle, NodeId, configuration, stateValue, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsSetAnalogOutputState failed!", ErrorCode);
            }
        }
    }
}
