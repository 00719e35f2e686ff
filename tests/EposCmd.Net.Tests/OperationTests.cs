/*
 * Exercises the operation side of a device opened on node 1 by DeviceTest: operation mode, state
 * machine, motion readings, profile position and velocity moves, homing and the interpolated
 * position buffer. xUnit builds a new test object per test, so each test gets its own connection,
 * which starts disabled. Most tests enable the device before moving it, because the state machine
 * test shows the driver rejects motion otherwise. Expected failures go through StandIn.Fails,
 * which asserts a DeviceException and returns its ErrorCode for comparison with the StandIn
 * constants.
 */
using EposCmd.Net;
using Xunit;

namespace EposCmd.Net.Tests
{
    public class OperationTests : DeviceTest
    {
        [Fact]
        public void OperationModeIsSetReadAndNamed()
        {
            var operationMode = Device.Operation.OperationMode;

            operationMode.SetOperationMode(EOperationMode.OmdHomingMode);
            Assert.Equal(EOperationMode.OmdHomingMode, operationMode.GetOperationMode());
            Assert.Equal("homing mode", operationMode.GetOperationModeAsString());
            // Step/direction mode is switched on through a different object, yet the same
            // OperationMode instance now names it, so the name follows the mode the device holds,
            // whichever object set it.
            Device.Operation.StepDirectionMode.ActivateStepDirectionMode();
            Assert.Equal("step/direction mode", operationMode.GetOperationModeAsString());
            // SetOperationMode accepts a value cast into the enum without throwing, and the name
            // then falls back to "unknown"; contrast SetState at the end of the next test, which
            // rejects its cast value.
            operationMode.SetOperationMode((EOperationMode)42);
            Assert.Equal("unknown", operationMode.GetOperationModeAsString());
        }

        [Fact]
        public void StateMachineMovesBetweenStatesAndRefusesMotionUnlessEnabled()
        {
            var states = Device.Operation.StateMachine;

            // A fresh connection starts disabled, and a move in that state fails with StateError.
            Assert.Equal(EStates.StDisabled, states.GetState());
            Assert.True(states.GetDisableState());
            Assert.Equal(StandIn.StateError, StandIn.Fails(() => Device.Operation.ProfilePositionMode.MoveToPosition(10, true, true)));

            states.SetEnableState();
            Assert.True(states.GetEnableState());
            Assert.False(states.GetDisableState());
            // Quick stop does not count as enabled: the velocity move below fails with StateError
            // just as in the disabled state.
            states.SetQuickStopState();
            Assert.True(states.GetQuickStopState());
            Assert.Equal(StandIn.StateError, StandIn.Fails(() => Device.Operation.ProfileVelocityMode.MoveWithVelocity(10)));
            states.SetState(EStates.StFault);
            Assert.True(states.GetFaultState());
            // ClearFault leads to disabled, not back to the enabled state held before the fault.
            states.ClearFault();
            Assert.Equal(EStates.StDisabled, states.GetState());
            states.SetState(EStates.StEnabled);
            // ResetDevice from enabled also ends in disabled.
            states.ResetDevice();
            Assert.Equal(EStates.StDisabled, states.GetState());
            Assert.Equal(StandIn.ParamError, StandIn.Fails(() => states.SetState((EStates)9)));
        }

        [Fact]
        public void MotionInfoReportsPositionVelocityAndCurrent()
        {
            var info = Device.Operation.MotionInfo;
            bool reached = false;
            // Without enabling first, every move below would throw StateError.
            Device.Operation.StateMachine.SetEnableState();

            Device.Operation.ProfilePositionMode.MoveToPosition(-1000, true, true);
            // The absolute, immediate move has already arrived when this is read, so the waits
            // after it succeed at once.
            info.GetMovementState(ref reached);
            Assert.True(reached);
            info.WaitForTargetReached(100);
            Assert.Equal(-1000, info.GetPositionIs());

            Device.Operation.ProfileVelocityMode.MoveWithVelocity(300);
            // A velocity move has no target to reach, so reached stays false and waiting for the
            // target fails with TimeoutError.
            info.GetMovementState(ref reached);
            Assert.False(reached);
            Assert.Equal(StandIn.TimeoutError, StandIn.Fails(() => info.WaitForTargetReached(100)));
            Assert.Equal(300, info.GetVelocityIs());
            // The averaged reading matches the instantaneous one because the velocity is held
            // constant.
            Assert.Equal(300, info.GetVelocityIsAveraged());

            Device.Operation.CurrentMode.SetCurrentMust(-120);
            Assert.Equal(-120, info.GetCurrentIs());
            Assert.Equal(-120, info.GetCurrentIsAveraged());
            // The Ex pair is set and read separately from the plain current pair, here with 40000.
            Device.Operation.CurrentMode.SetCurrentMustEx(40000);
            Assert.Equal(40000, info.GetCurrentIsEx());
            Assert.Equal(40000, info.GetCurrentIsAveragedEx());
        }

        [Fact]
        public void ProfilePositionMovesAbsoluteAndRelative()
        {
            var mode = Device.Operation.ProfilePositionMode;
            // The outputs start at zero so the assertion proves GetPositionIs... values came from
            // GetPositionProfile rather than the initial values.
            uint velocity = 0, acceleration = 0, deceleration = 0;
            Device.Operation.StateMachine.SetEnableState();

            mode.ActivateProfilePositionMode();
            mode.SetPositionProfile(1000, 2000, 3000);
            mode.GetPositionProfile(ref velocity, ref acceleration, ref deceleration);
            Assert.Equal((1000u, 2000u, 3000u), (velocity, acceleration, deceleration));

            mode.MoveToPosition(500, true, true);
            // The second argument false makes this move relative: 500 absolute then 200 relative
            // gives a target and position of 700.
            mode.MoveToPosition(200, false, true);
            Assert.Equal(700, mode.GetTargetPosition());
            Assert.Equal(700, Device.Operation.MotionInfo.GetPositionIs());
            // Halting and the position window calls are only checked to run without throwing.
            mode.HaltPositionMovement();
            mode.Advanced.EnablePositionWindow(20, 10);
            mode.Advanced.DisablePositionWindow();
            // None of the calls above changes the mode set by ActivateProfilePositionMode.
            Assert.Equal(EOperationMode.OmdProfilePositionMode, Device.Operation.OperationMode.GetOperationMode());
        }

        [Fact]
        public void ProfileVelocityMovesAndHalts()
        {
            var mode = Device.Operation.ProfileVelocityMode;
            uint acceleration = 0, deceleration = 0;
            Device.Operation.StateMachine.SetEnableState();

            mode.ActivateProfileVelocityMode();
            mode.SetVelocityProfile(4000, 5000);
            mode.GetVelocityProfile(ref acceleration, ref deceleration);
            Assert.Equal((4000u, 5000u), (acceleration, deceleration));

            // Negative velocities are accepted and show up unchanged as both target and actual
            // velocity.
            mode.MoveWithVelocity(-1500);
            Assert.Equal(-1500, mode.GetTargetVelocity());
            Assert.Equal(-1500, Device.Operation.MotionInfo.GetVelocityIs());
            mode.HaltVelocityMovement();
            Assert.Equal(0, Device.Operation.MotionInfo.GetVelocityIs());
            // After the halt the velocity is 0, so this wait succeeds, unlike the velocity wait in
            // the motion info test.
            Device.Operation.MotionInfo.WaitForTargetReached(100);
            mode.Advanced.EnableVelocityWindow(50, 10);
            mode.Advanced.DisableVelocityWindow();
            Assert.Equal(EOperationMode.OmdProfileVelocityMode, Device.Operation.OperationMode.GetOperationMode());
        }

        [Fact]
        public void HomingFindsTheHomePositionAndDefinesPositions()
        {
            var homing = Device.Operation.HomingMode;
            uint acceleration = 0, speedSwitch = 0, speedIndex = 0;
            int offset = 0, home = 0;
            ushort threshold = 0;
            // error starts true so the later assertion proves GetHomingState cleared it.
            bool attained = false, error = true;
            Device.Operation.StateMachine.SetEnableState();

            homing.ActivateHomingMode();
            // Argument order matches the read-back: acceleration, switch speed, index speed,
            // offset, threshold, home position.
            homing.SetHomingParameter(1000, 200, 20, -5, 300, 1500);
            homing.GetHomingParameter(ref acceleration, ref speedSwitch, ref speedIndex, ref offset, ref threshold, ref home);
            Assert.Equal((1000u, 200u, 20u, -5, (ushort)300, 1500), (acceleration, speedSwitch, speedIndex, offset, threshold, home));
            // Before FindHome is called, homing is never attained and the wait times out.
            Assert.Equal(StandIn.TimeoutError, StandIn.Fails(() => homing.WaitForHomingAttained(100)));

            homing.FindHome(EHomingMethod.HmActualPosition);
            homing.WaitForHomingAttained(100);
            homing.GetHomingState(ref attained, ref error);
            Assert.True(attained);
            Assert.False(error);
            // After homing with HmActualPosition, the position equals the home position parameter,
            // 1500, not the position held before.
            Assert.Equal(1500, Device.Operation.MotionInfo.GetPositionIs());
            homing.StopHoming();
            // DefinePosition replaces the reported position, here 1500 becomes -50.
            homing.DefinePosition(-50);
            Assert.Equal(-50, Device.Operation.MotionInfo.GetPositionIs());
        }

        [Fact]
        public void InterpolatedPositionRunsTheBufferAndFlagsOverflow()
        {
            var ipm = Device.Operation.InterpolatedPositionMode;
            ushort underflow = 0, overflow = 0;
            uint maxSize = 0, free = 0;
            // running starts at 1 so reading 0 later proves GetIpmStatus wrote it.
            int running = 1, underWarning = 0, overWarning = 0, velocityWarning = 0, accelerationWarning = 0;
            int underError = 0, overError = 0, velocityError = 0, accelerationError = 0;
            Device.Operation.StateMachine.SetEnableState();

            ipm.ActivateInterpolatedPositionMode();
            ipm.SetIpmBufferParameter(10, 50);
            ipm.GetIpmBufferParameter(ref underflow, ref overflow, ref maxSize);
            // The two set values come back as the underflow and overflow limits, while the maximum
            // size is fixed at 64 by the device.
            Assert.Equal((10, 50, 64u), (underflow, overflow, maxSize));
            ipm.AddPvtValueToIpmBuffer(100, 10, 5);
            ipm.AddPvtValueToIpmBuffer(250, 10, 5);
            ipm.GetFreeIpmBufferSize(ref free);
            // Each added point takes one slot: 64 minus 2 points leaves 62 free.
            Assert.Equal(62u, free);
            ipm.StartIpmTrajectory();
            // Starting runs the buffer through to its last point, 250, and empties it, so all 64
            // slots are free again.
            Assert.Equal(250, Device.Operation.MotionInfo.GetPositionIs());
            ipm.GetFreeIpmBufferSize(ref free);
            Assert.Equal(64u, free);
            ipm.StopIpmTrajectory();

            // Filling all 64 slots leaves none free, so the 65th point is refused with
            // BufferError.
            for (int i = 0; i < 64; i++)
            {
                ipm.AddPvtValueToIpmBuffer(i, 0, 1);
            }
            Assert.Equal(StandIn.BufferError, StandIn.Fails(() => ipm.AddPvtValueToIpmBuffer(64, 0, 1)));
            ipm.GetIpmStatus(ref running, ref underWarning, ref overWarning, ref velocityWarning, ref accelerationWarning,
                ref underError, ref overError, ref velocityError, ref accelerationError);
            // After the overflow the trajectory is not running, the overflow warning and error are
            // set, and the underflow warning is not.
            Assert.Equal((0, 0, 1, 1), (running, underWarning, overWarning, overError));
            ipm.ClearIpmBuffer();
            ipm.GetIpmStatus(ref running, ref underWarning, ref overWarning, ref velocityWarning, ref accelerationWarning,
                ref underError, ref overError, ref velocityError, ref accelerationError);
            // Clearing empties the buffer: the underflow warning becomes set and both overflow
            // flags are cleared.
            Assert.Equal((1, 0, 0), (underWarning, overWarning, overError));
        }
    }
}
