/*
 * Groups the input/output helpers: one IoPositionCompare and one IoGeneral, each created once in
 * the constructor and exposed through read-only properties.
 */
namespace EposCmd.Net.Vcs.Helper.Operation
{
	internal class InputOutput
    {
        private readonly IoPositionCompare _positionCompare;
        private readonly IoGeneral _general;

        public InputOutput()
        {
            _positionCompare = new IoPositionCompare();
            _general = new IoGeneral();
        }

        public IoPositionCompare PositionCompare
        {
            get { return _positionCompare; }
        }

        public IoGeneral General
        {
            get { return _general; }
        }
    }
}
