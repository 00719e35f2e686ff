/*
 * Groups one instance of each operation helper behind read-only properties: mode selection, state
 * machine, error queries, motion info, the profile, homing, interpolated, position, velocity,
 * current, master encoder and step-direction modes, and I/O. The constructor creates all of them
 * once, and each property returns that same instance for the life of the Operation object.
 * Operation holds no device state and calls nothing itself. For the helpers shown, read the error
 * code of a failed call from the helper that made it.
 */
namespace EposCmd.Net.Vcs.Helper.Operation
{
    internal class Operation
    {
        /// <summary>
        /// These readonly fields are set only in the constructor. Every getter below hands out
        /// these instances, so any state a helper holds is shared by all callers of this Operation.
        /// </summary>
        private readonly OperationMode _operationMode;
        private readonly StateMachine _stateMachine;
        private readonly ErrorHandling _errorHandling;
        private readonly MotionInfo _motionInfo;
        private readonly ProfilePositionMode _profilePositionMode;
        private readonly ProfileVelocityMode _profileVelocityMode;
        private readonly HomingMode _homingMode;
        private readonly InterpolatedPositionMode _interpolatedPositionMode;
        private readonly PositionMode _positionMode;
        private readonly VelocityMode _velocityMode;
        private readonly CurrentMode _currentMode;
        private readonly MasterEncoderMode _masterEncoderMode;
        private readonly StepDirectionMode _stepDirectionMode;
        private readonly InputOutput _inputOutput;

        public Operation()
        {
            _operationMode = new OperationMode();
            _stateMachine = new StateMachine();
            _errorHandling = new ErrorHandling();
            _motionInfo = new MotionInfo();
            _profilePositionMode = new ProfilePositionMode();
            _profileVelocityMode = new ProfileVelocityMode();
            _homingMode = new HomingMode();
            _interpolatedPositionMode = new InterpolatedPositionMode();
            _positionMode = new PositionMode();
            _velocityMode = new VelocityMode();
            _currentMode = new CurrentMode();
            _masterEncoderMode = new MasterEncoderMode();
            _stepDirectionMode = new StepDirectionMode();
            _inputOutput = new InputOutput();
        }

        public OperationMode OperationMode
        {
            get { return _operationMode; }
        }

        public StateMachine StateMachine
        {
            get { return _stateMachine; }
        }

        /// <summary>
        /// ErrorHandling here resolves to the class in this namespace, which queries device errors,
        /// not to the EposCmd.Net base class that the helpers derive from.
        /// </summary>
        public ErrorHandling ErrorHandling
        {
            get { return _errorHandling; }
        }

        public MotionInfo MotionInfo
        {
            get { return _motionInfo; }
        }

        public ProfilePositionMode ProfilePositionMode
        {
            get { return _profilePositionMode; }
        }

        public ProfileVelocityMode ProfileVelocityMode
        {
            get { return _profileVelocityMode; }
        }

        public HomingMode HomingMode
        {
            get { return _homingMode; }
        }

        public InterpolatedPositionMode InterpolatedPositionMode {
            get { return _interpolatedPositionMode; }
        }

        public PositionMode PositionMode
        {
            get { return _positionMode; }
        }

 
        public VelocityMode VelocityMode
        {
            get { return _velocityMode; }
        }

        public CurrentMode CurrentMode
        {
            get { return _currentMode; }
        }

        public MasterEncoderMode MasterEncoderMode
        {
            get { return _masterEncoderMode; }
        }

        public StepDirectionMode StepDirectionMode
        {
            get { return _stepDirectionMode; }
        }

        public InputOutput Io
        {
            get { return _inputOutput; }
        }
    }
}
