/*
 * Drives the operating modes and I/O of the inherited Device and checks how they interact.
 * Setpoints become the reported actual values, outputs read back on the matching inputs, a
 * position marker captures input edges, and an overspeed request faults the node. xUnit builds a
 * new class instance for each test, so the constructor's SetEnableState runs before every test.
 * Error paths are checked by the code that StandIn.Fails returns.
 */
using EposCmd.Net;
using Xunit;

namespace EposCmd.Net.Tests
{
    public class ModeAndIoTests : DeviceTest
    {
        public ModeAndIoTests()
        {
            Device.Operation.StateMachine.SetEnableState();
        }

        [Fact]
        public void PositionModeMustAndAnalogSetpoint()
        {
            var mode = Device.Operation.PositionMode;
            int must = 0;

            mode.ActivatePositionMode();
            mode.SetPositionMust(321);
            mode.GetPositionMust(ref must);
            Assert.Equal(321, must);
            // In position mode, the written must value is also reported as the actual position.
            Assert.Equal(321, Device.Operation.MotionInfo.GetPositionIs());

            Device.Operation.Io.SetAnalogOutputVoltage(1, 100);
            // The voltage written to channel 1 (100) times 2.0 plus 5 gives the expected actual
            // position of 205.
            mode.Advanced.ActivateAnalogPositionSetpoint(1, 2.0f, 5);
            mode.Advanced.EnableAnalogPositionSetpoint();
            Assert.Equal(205, Device.Operation.MotionInfo.GetPositionIs());
            mode.Advanced.DisableAnalogPositionSetpoint();
            mode.Advanced.DeactivateAnalogPositionSetpoint(1);
            // Deactivation works once: repeating it fails with ParamError, and enabling after
            // deactivation fails with StateError. The order is therefore activate, enable,
            // disable, deactivate.
            Assert.Equal(StandIn.ParamError, StandIn.Fails(() => mode.Advanced.DeactivateAnalogPositionSetpoint(1)));
            Assert.Equal(StandIn.StateError, StandIn.Fails(() => mode.Advanced.EnableAnalogPositionSetpoint()));
        }

        [Fact]
        public void VelocityModeMustAndAnalogSetpoint()
        {
            var mode = Device.Operation.VelocityMode;
            int must = 0;

            mode.ActivateVelocityMode();
            mode.SetVelocityMust(-250);
            mode.GetVelocityMust(ref must);
            Assert.Equal(-250, must);
            Assert.Equal(-250, Device.Operation.MotionInfo.GetVelocityIs());

            Device.Operation.Io.SetAnalogOutputVoltage(2, 30);
            // Same rule as for position: 30 × 0.5 + 10 = 25 is the expected actual velocity.
            mode.Advanced.ActivateAnalogVelocitySetpoint(2, 0.5f, 10);
            mode.Advanced.EnableAnalogVelocitySetpoint();
            Assert.Equal(25, Device.Operation.MotionInfo.GetVelocityIs());
            mode.Advanced.DisableAnalogVelocitySetpoint();
            mode.Advanced.DeactivateAnalogVelocitySetpoint(2);
        }

        [Fact]
        public void CurrentModeMustAndAnalogSetpoint()
        {
            var mode = Device.Operation.CurrentMode;
            short must = 0;
            int mustEx = 0;

            mode.ActivateCurrentMode();
            mode.SetCurrentMust(-300);
            mode.GetCurrentMust(ref must);
            Assert.Equal(-300, must);
            // The Ex setter takes an int, so 70000 round-trips here. That value does not fit the
            // short used by SetCurrentMust.
            mode.SetCurrentMustEx(70000);
            mode.GetCurrentMustEx(ref mustEx);
            Assert.Equal(70000, mustEx);

            Device.Operation.Io.SetAnalogOutputVoltage(3, 40);
            // With a negative factor and offset, 40 × −1.0 + (−7) = −47, read back through
            // GetCurrentIsEx.
            mode.Advanced.ActivateAnalogCurrentSetpoint(3, -1.0f, -7);
            mode.Advanced.EnableAnalogCurrentSetpoint();
            Assert.Equal(-47, Device.Operation.MotionInfo.GetCurrentIsEx());
            mode.Advanced.DisableAnalogCurrentSetpoint();
            mode.Advanced.DeactivateAnalogCurrentSetpoint(3);
            // Disabling and deactivating the analog setpoint leave the operation mode at current
            // mode.
            Assert.Equal(EOperationMode.OmdCurrentMode, Device.Operation.OperationMode.GetOperationMode());
        }

        [Fact]
        public void MasterEncoderParametersAndActivation()
        {
            var mode = Device.Operation.MasterEncoderMode;
            ushort numerator = 0, denominator = 0;
            byte polarity = 0;
            uint velocity = 0, acceleration = 0;

            // Parameters are written before the mode is activated. The read-back compares all five
            // values in the order they were passed.
            mode.SetMasterEncoderParameter(3, 4, 1, 6000, 70000);
            mode.GetMasterEncoderParameter(ref numerator, ref denominator, ref polarity, ref velocity, ref acceleration);
            Assert.Equal((3, 4, 1, 6000u, 70000u), (numerator, denominator, polarity, velocity, acceleration));
            mode.ActivateMasterEncoderMode();
            Assert.Equal(EOperationMode.OmdMasterEncoderMode, Device.Operation.OperationMode.GetOperationMode());
        }

        [Fact]
        public void StepDirectionParametersAndActivation()
        {
            var mode = Device.Operation.StepDirectionMode;
            ushort numerator = 0, denominator = 0;
            // Polarity starts at 1, so reading back the written 0 is visible.
            byte polarity = 1;
            uint velocity = 0, acceleration = 0;

            mode.SetStepDirectionParameter(5, 2, 0, 3000, 9000);
            mode.GetStepDirectionParameter(ref numerator, ref denominator, ref polarity, ref velocity, ref acceleration);
            Assert.Equal((5, 2, 0, 3000u, 9000u), (numerator, denominator, polarity, velocity, acceleration));
            mode.ActivateStepDirectionMode();
            Assert.Equal(EOperationMode.OmdStepDirectionMode, Device.Operation.OperationMode.GetOperationMode());
        }

        [Fact]
        public void OutputsAreReadBackOnTheInputs()
        {
            var io = Device.Operation.Io;
            ushort digital = 0, analog = 0;
            int voltage = 0;

            // 0x8005 sets bits 0, 2 and 15. The same mask is expected from both the output and the
            // input register, because outputs read back on the inputs.
            io.SetAllDigitalOutputs(0x8005);
            io.GetAllDigitalOutputs(ref digital);
            Assert.Equal(0x8005, digital);
            io.GetAllDigitalInputs(ref digital);
            Assert.Equal(0x8005, digital);

            // Analog channel 4 returns its raw value and channel 1 its voltage, including a
            // negative one. Channel 5 fails with IndexError.
            io.SetAnalogOutput(4, 777);
            io.GetAnalogInput(4, ref analog);
            Assert.Equal(777, analog);
            io.SetAnalogOutputVoltage(1, -2500);
            io.GetAnalogInputVoltage(1, ref voltage);
            Assert.Equal(-2500, voltage);
            Assert.Equal(StandIn.IndexError, StandIn.Fails(() => io.GetAnalogInput(5, ref analog)));
        }

        [Fact]
        public void PositionCompareParametersAndActivation()
        {
            var compare = Device.Operation.Io.PositionCompare;
            var operational = EPositionCompareOperationalMode.PcoSinglePosition;
            var interval = EPositionCompareIntervalMode.PciNegative;
            var direction = EPositionCompareDirectionDependency.PcdNegative;
            ushort width = 0, repetitions = 0, pulse = 0;

            compare.SetPositionCompareParameter(EPositionCompareOperationalMode.PcoPositionSequence,
                EPositionCompareIntervalMode.PciPositiveAndNegative, EPositionCompareDirectionDependency.PcdBoth, 100, 3, 50);
            compare.GetPositionCompareParameter(ref operational, ref interval, ref direction, ref width, ref repetitions, ref pulse);
            Assert.Equal((EPositionCompareOperationalMode.PcoPositionSequence, EPositionCompareIntervalMode.PciPositiveAndNegative,
                EPositionCompareDirectionDependency.PcdBoth, 100, 3, 50), (operational, interval, direction, width, repetitions, pulse));

            // Activation uses 2 as its first argument. Deactivating with 3 fails with ParamError
            // and only 2 succeeds, so the argument must match the one used for activation.
            compare.ActivatePositionCompare(2, 1);
            compare.SetPositionCompareReferencePosition(-400);
            compare.EnablePositionCompare();
            compare.DisablePositionCompare();
            Assert.Equal(StandIn.ParamError, StandIn.Fails(() => compare.DeactivatePositionCompare(3)));
            compare.DeactivatePositionCompare(2);
        }

        [Fact]
        public void PositionMarkerCapturesThePositionOnAnInputEdge()
        {
            var marker = Device.Operation.Io.PositionMarker;
            var edge = EPositionMarkerEdgeType.PetBoth;
            var markerMode = EPositionMarkerMode.PmmContinuous;
            ushort count = 0;
            int captured = 0;

            marker.SetPositionMarkerParameter(EPositionMarkerEdgeType.PetRising, EPositionMarkerMode.PmmMultiple);
            marker.GetPositionMarkerParameter(ref edge, ref markerMode);
            Assert.Equal((EPositionMarkerEdgeType.PetRising, EPositionMarkerMode.PmmMultiple), (edge, markerMode));
            // With rising edges only, the trace runs as follows. Output 0x0004 set at 400 gives
            // capture 1. Clearing it at 900 is a falling edge and is ignored. Setting it again at
            // 900 gives capture 2, so the counter reads 2.
            marker.ActivatePositionMarker(3, 0);

            Device.Operation.ProfilePositionMode.MoveToPosition(400, true, true);
            Device.Operation.Io.SetAllDigitalOutputs(0x0004);
            Device.Operation.ProfilePositionMode.MoveToPosition(900, true, true);
            Device.Operation.Io.SetAllDigitalOutputs(0x0000);
            Device.Operation.Io.SetAllDigitalOutputs(0x0004);

            marker.ReadPositionMarkerCounter(ref count);
            Assert.Equal(2, count);
            // Captured positions are numbered from 1. After two captures, number 3 does not exist
            // and fails with IndexError.
            marker.ReadPositionMarkerCapturedPosition(1, ref captured);
            Assert.Equal(400, captured);
            marker.ReadPositionMarkerCapturedPosition(2, ref captured);
            Assert.Equal(900, captured);
            Assert.Equal(StandIn.IndexError, StandIn.Fails(() => marker.ReadPositionMarkerCapturedPosition(3, ref captured)));
            // Resetting brings the counter back to 0.
            marker.ResetPositionMarkerCounter();
            marker.ReadPositionMarkerCounter(ref count);
            Assert.Equal(0, count);
            marker.DeactivatePositionMarker(3);
        }

        [Fact]
        public void OverspeedFaultsTheNodeAndFillsTheErrorList()
        {
            var errors = Device.Operation.ErrorHandling;
            byte count = 0;
            uint code = 0;

            // The limit is 1000 and −2000 exceeds it in magnitude. The move therefore fails with
            // StateError, and the node goes into fault with one entry, code 0x8400, in the error
            // list.
            Device.Configuration.Safety.SetMaxProfileVelocity(1000);
            Assert.Equal(StandIn.StateError, StandIn.Fails(() => Device.Operation.ProfileVelocityMode.MoveWithVelocity(-2000)));
            Assert.True(Device.Operation.StateMachine.GetFaultState());
            errors.GetNbOfDeviceError(ref count);
            Assert.Equal(1, count);
            errors.GetDeviceErrorCode(1, ref code);
            Assert.Equal(0x8400u, code);
            // Error-list entries are numbered from 1, so number 2 fails with IndexError when only
            // one error is stored.
            Assert.Equal(StandIn.IndexError, StandIn.Fails(() => errors.GetDeviceErrorCode(2, ref code)));

            // ClearFault also empties the device error list.
            Device.Operation.StateMachine.ClearFault();
            errors.GetNbOfDeviceError(ref count);
            Assert.Equal(0, count);
        }
    }
}
