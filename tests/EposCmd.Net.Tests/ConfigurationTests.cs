/*
 * Checks that configuration writes on the Device inherited from DeviceTest come back unchanged
 * through the matching getters. It covers motor data, the compatibility motor and encoder calls,
 * safety limits and I/O assignments. Each test writes a value, reads it into a local that was
 * preset to something different, and compares the two. The I/O test also checks two rejected calls
 * by the error code that StandIn.Fails returns.
 */
using EposCmd.Net;
using Xunit;

namespace EposCmd.Net.Tests
{
    public class ConfigurationTests : DeviceTest
    {
        [Fact]
        public void MotorAndCompatibilityParametersAreReadBack()
        {
            var motor = Device.Configuration.Motor;
            var compatibility = Device.Configuration.Compatibility;
            // Each local starts at a value different from the one written later, so a getter that
            // never fills its ref argument makes the assertion fail.
            EMotorType type = EMotorType.MtDcMotor;
            ushort nominal = 0, maxOutput = 0, thermal = 0, counts = 0;
            uint nominalEx = 0, maxOutputEx = 0;
            byte polePairs = 0;
            ESensorType sensor = ESensorType.SnIncrementalEncoder;

            motor.SetMotorType(EMotorType.MtEcMotor);
            motor.GetMotorType(ref type);
            Assert.Equal(EMotorType.MtEcMotor, type);
            // Every later getter reuses nominal, maxOutput and thermal. Each assertion checks them
            // right after its own Get, before the next call overwrites them.
            motor.SetDcMotorParameter(1200, 3000, 40);
            motor.GetDcMotorParameter(ref nominal, ref maxOutput, ref thermal);
            Assert.Equal(new ushort[] { 1200, 3000, 40 }, new[] { nominal, maxOutput, thermal });
            motor.SetEcMotorParameterEx(70000, 140000, 41, 8);
            motor.GetEcMotorParameterEx(ref nominalEx, ref maxOutputEx, ref thermal, ref polePairs);
            Assert.Equal((70000u, 140000u, (ushort)41, (byte)8), (nominalEx, maxOutputEx, thermal, polePairs));
            motor.SetDcMotorParameterEx(80000, 90000, 42);
            motor.GetDcMotorParameterEx(ref nominalEx, ref maxOutputEx, ref thermal);
            Assert.Equal((80000u, 90000u, (ushort)42), (nominalEx, maxOutputEx, thermal));
            motor.SetEcMotorParameter(500, 900, 43, 4);
            motor.GetEcMotorParameter(ref nominal, ref maxOutput, ref thermal, ref polePairs);
            Assert.Equal((500, 900, 43, 4), (nominal, maxOutput, thermal, polePairs));

            // The compatibility call takes polePairs before thermal, and the getter and the tuple
            // comparison keep that order.
            compatibility.SetMotorParameter(EMotorType.MtDcMotor, 600, 1100, 3, 35);
            compatibility.GetMotorParameter(ref type, ref nominal, ref maxOutput, ref polePairs, ref thermal);
            Assert.Equal((EMotorType.MtDcMotor, 600, 1100, 3, 35), (type, nominal, maxOutput, polePairs, thermal));
            compatibility.SetEncoderParameter(2048, ESensorType.SnHallSensors);
            compatibility.GetEncoderParameter(ref counts, ref sensor);
            Assert.Equal((2048, ESensorType.SnHallSensors), (counts, sensor));
        }

        [Fact]
        public void SafetyLimitsAreReadBack()
        {
            var safety = Device.Configuration.Safety;

            safety.SetMaxFollowingError(1500);
            safety.SetMaxProfileVelocity(8000);
            safety.SetMaxAcceleration(40000);

            Assert.Equal(1500u, safety.GetMaxFollowingError());
            Assert.Equal(8000u, safety.GetMaxProfileVelocity());
            Assert.Equal(40000u, safety.GetMaxAcceleration());
        }

        [Fact]
        public void IoConfigurationAssignsAnalogFunctions()
        {
            var io = Device.Configuration.Io;
            int state = 0;

            // Both configured analog functions use index 2. The value written through the
            // velocity-monitor output is therefore expected on the general-purpose input: 1234
            // goes in and 1234 comes out.
            io.DigitalInputConfiguration(3, EDigitalInputConfiguration.DicHomeSwitch, 1, 0, 1);
            io.DigitalOutputConfiguration(2, EDigitalOutputConfiguration.DocGeneralPurpose, 1, 1, 0);
            io.AnalogInputConfiguration(2, EAnalogInputConfiguration.AicGeneralPurpose, 0);
            io.AnalogOutputConfiguration(2, EAnalogOutputConfiguration.AocVelocityMonitor);
            Device.Operation.Io.SetAnalogOutputState(EAnalogOutputConfiguration.AocVelocityMonitor, 1234);
            Device.Operation.Io.GetAnalogInputState(EAnalogInputConfiguration.AicGeneralPurpose, ref state);
            Assert.Equal(1234, state);

            // No analog input was given the current-setpoint function, so reading it is expected
            // to fail with ParamError. Digital input 17 fails with IndexError, a different code
            // from the unassigned function.
            Assert.Equal(StandIn.ParamError, StandIn.Fails(() => Device.Operation.Io.GetAnalogInputState(EAnalogInputConfiguration.AicCurrentSetpoint, ref state)));
            Assert.Equal(StandIn.IndexError, StandIn.Fails(() => io.DigitalInputConfiguration(17, EDigitalInputConfiguration.DicHomeSwitch, 1, 0, 1)));
        }
    }
}
