/*
 * Groups the recorder helpers into one object: the setup, status, data and advanced wrappers are
 * each created once in the constructor and exposed through read-only properties. Every caller that
 * goes through the same DataRecording instance therefore gets the same helper objects back on
 * every access.
 */
namespace EposCmd.Net.Vcs.Helper.DataRecorder
{
	internal class DataRecording
    {
        private readonly Setup _setup;
        private readonly Status _status;
        private readonly Data _data;
        private readonly Advanced _advanced;

        public DataRecording()
        {
            _setup = new Setup();
            _status = new Status();
            _data = new Data();
            _advanced = new Advanced();
        }

        public Setup Setup
        {
            get { return _setup; }
        }

        public Status Status 
        {
            get { return _status; }
        }

        public Data Data 
        {
            get { return _data; }
        }

        public Advanced Advanced 
        {
            get { return _advanced; }
        }
    }
}
