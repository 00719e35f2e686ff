namespace EposCmd.Net.DeviceCmdSet.Configuration
{
    /// <summary>
    /// The class contains functionality to access
    /// all available configuration sub commands.
    /// </summary>
    public class Configuration
    {
        private readonly Motor _motor;
        private readonly Safety _safety;
        private readonly InputOutput _inputOutput;
        private readonly Compatibility _compatibility;

        /// <summary>
        /// All four sub groups get the same handle and node id, so they configure one device.
        /// </summary>
        public Configuration(int keyHandle, ushort nodeId)
        {
            _motor = new Motor(keyHandle, nodeId);
            _safety = new Safety(keyHandle, nodeId);
            _inputOutput = new InputOutput(keyHandle, nodeId);
            _compatibility = new Compatibility(keyHandle, nodeId);
        }

        public Motor Motor
        {
            get { return _motor; }
        }

        public Safety Safety
        {
            get { return _safety; }
        }

        /// <summary>
        /// Exposed as Io, although the type is named InputOutput.
        /// </summary>
        public InputOutput Io
        {
            get { return _inputOutput; }
        }

        public Compatibility Compatibility
        {
            get { return _compatibility; }
        }
    }
}
