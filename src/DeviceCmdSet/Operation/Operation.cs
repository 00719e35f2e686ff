/*
 * Builds one object for each operation command group, all bound to the same key handle and node
 * id, and exposes them through read-only properties. Construction happens once, so every property
 * read returns the same instance for the lifetime of this Operation. Groups that carry their own
 * sub groups, such as ProfileVelocityMode with its Advanced part, build those during this
 * constructor too.
 */
namespace EposCmd.Net.DeviceCmdSet.Operation
{
    /// <summary>
    /// The class contains functionality to access
    /// all available operation sub commands.
    /// </summary>
    public class Operation
    {
        /// <summary>
        /// The fields are readonly and set only in the constructor, so the groups cannot be swapped
        /// later.
        /// </summary>
        private readonly OperationMode _operationMode;
        private readonly StateMachine _stateMachine;
        private readonly DeviceErrorHandling _errorHandling;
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

        /// <summary>
        /// All sub groups get the same handle and node id, so they operate one device.
        /// </summary>
        public Operation(int keyHandle, ushort nodeId)
        {
            // No group is created lazily: constructing Operation builds all fourteen here, one
            // after another.
            _operationMode = new OperationMode(keyHandle, nodeId);
            _stateMachine = new StateMachine(keyHandle, nodeId);
            // The field and the property are named ErrorHandling while the type is
            // DeviceErrorHandling.
            _errorHandling = new DeviceErrorHandling(keyHandle, nodeId);
            // MotionInfo is the group the example program uses to wait for the target and to read
            // the position.
            _motionInfo = new MotionInfo(keyHandle, nodeId);
            // ProfilePositionMode is the group the example program activates and moves with.
            _profilePositionMode = new ProfilePositionMode(keyHandle, nodeId);
            // ProfileVelocityMode's constructor also creates its ProfileVelocityModeAdvanced, so
            // that object exists once this line completes.
            _profileVelocityMode = new ProfileVelocityMode(keyHandle, nodeId);
            _homingMode = new HomingMode(keyHandle, nodeId);
            _interpolatedPositionMode = new InterpolatedPositionMode(keyHandle, nodeId);
            _positionMode = new PositionMode(keyHandle, nodeId);
            _velocityMode = new VelocityMode(keyHandle, nodeId);
            _currentMode = new CurrentMode(keyHandle, nodeId);
            _masterEncoderMode = new MasterEncoderMode(keyHandle, nodeId);
            _stepDirectionMode = new StepDirectionMode(keyHandle, nodeId);
            _inputOutput = new InputOutput(keyHandle, nodeId);
        }

        /// <summary>
        /// Like every property here, this only returns the stored field and never creates or
        /// replaces it.
        /// </summary>
        public OperationMode OperationMode
        {
            get { return _operationMode; }
        }

        public StateMachine StateMachine
        {
            get { return _stateMachine; }
        }

        public DeviceErrorHandling ErrorHandling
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

        public InterpolatedPositionMode InterpolatedPositionMode
        {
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

        /// <summary>
        /// Exposed as Io, although the type is named InputOutput.
        /// </summary>
        public InputOutput Io
        {
            get { return _inputOutput; }
        }
    }
}
