/*
 * Groups the advanced configuration helpers into one object. The constructor creates one instance
 * each of the motor, sensor, safety, regulator, I/O and compatibility helpers, and read-only
 * properties hand out those same instances for the object's lifetime. None of them receives a
 * handle or node ID here.
 */
namespace EposCmd.Net.Vcs.Helper.Configuration
{
    class AdvancedConfiguration
    {
        private readonly Motor _motor;
        private readonly Sensor _sensor;
        private readonly Safety _safety;
        private readonly Regulator _regulator;
        private readonly InputOutput _inputOutput;
        private readonly Compatibility _compatibility;

        public AdvancedConfiguration()
        {
            _motor = new Motor();
            _sensor = new Sensor();
            _safety = new Safety();
            _regulator = new Regulator();
            _inputOutput = new InputOutput();
            _compatibility = new Compatibility();
        }

        public Motor Motor
        {
            get { return _motor; }
        }

        public Sensor Sensor
        {
            get { return _sensor; }
        }

        public Safety Safety
        {
            get { return _safety; }
        }

        public Regulator Regulator
        {
            get { return _regulator; }
        }

        /// <summary>
        /// The I/O helper is exposed as Io rather than under its type name.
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
