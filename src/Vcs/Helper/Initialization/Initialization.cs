/*
 * Groups the initialization helpers: the communication, version and advanced wrappers are each
 * created once in the constructor and exposed through read-only properties, so every access
 * through one Initialization instance returns the same objects.
 */
namespace EposCmd.Net.Vcs.Helper.Initialization
{
	internal class Initialization
    {
        private readonly Communication _communication;
        private readonly VersionInfo _versionInfo;
        private readonly Advanced _advanced;

        public Initialization()
        {
            _communication = new Communication();
            _versionInfo = new VersionInfo();
            _advanced = new Advanced();
        }

        public Advanced Advanced
        {
            get { return _advanced; }
        }

        public VersionInfo VersionInfo
        {
            get { return _versionInfo; }
        }

        public Communication Communication
        {
            get { return _communication; }
        }
    }
}
