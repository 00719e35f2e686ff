/*
 * Holds one position, one velocity and one current regulator helper, created once in the
 * constructor and returned unchanged by the three properties. The position and velocity helpers
 * derive from ErrorHandling and so each carries its own ErrorCode.
 */
namespace EposCmd.Net.Vcs.Helper.Configuration
{
    class Regulator
    {
        private readonly PositionRegulator _positionRegulator;
        private readonly VelocityRegulator _velocityRegulator;
        private readonly CurrentRegulator _currentRegulator;

        public Regulator()
        {
            _positionRegulator = new PositionRegulator();
            _velocityRegulator = new VelocityRegulator();
            _currentRegulator = new CurrentRegulator();
        }

        public PositionRegulator Position
        {
            get { return _positionRegulator; }
        }

        public VelocityRegulator Velocity
        {
            get { return _velocityRegulator; }
        }

        public CurrentRegulator Current
        {
            get { return _currentRegulator; }
        }
    }
}
