/*
 * Top of the configuration helper tree: the constructor builds one AdvancedConfiguration and one
 * GeneralConfiguration, and the Advanced and General properties always return those two instances.
 */
namespace EposCmd.Net.Vcs.Helper.Configuration
{
    class Configuration
    {
        private readonly AdvancedConfiguration _advancedConfiguration;
        private readonly GeneralConfiguration _generalConfiguration;

        public Configuration()
        {
            _advancedConfiguration = new AdvancedConfiguration();
            _generalConfiguration = new GeneralConfiguration();
        }

        public AdvancedConfiguration Advanced
        {
            get { return _advancedConfiguration; }
        }

        public GeneralConfiguration General
        {
            get { return _generalConfiguration; }
        }
    }
}
