/*
 * Groups the setup, status, data and advanced recorder commands for one node into a single object.
 * The constructor builds all four with the same key handle and node id. The read-only properties
 * hand out those same instances on every access, so no further objects are created.
 */
using EposCmd.Net.DeviceCmdSet.DataRecorder.Command;

namespace EposCmd.Net.DeviceCmdSet.DataRecorder
{
    /// <summary>
    /// The class contains functionality to access 
    /// all available DataRecorder sub commands of EPOS P2.
    /// </summary>
    public class DataRecorder
    {
        private readonly Setup _setup;
        private readonly Status _status;
        private readonly Data _data;
        private readonly DataRecorderAdvanced _dataRecorderAdvanced;

        public DataRecorder(int keyHandle, ushort nodeId)
        {
            _setup = new Setup(keyHandle, nodeId);
            _status = new Status(keyHandle, nodeId);
            _data = new Data(keyHandle, nodeId);
            _dataRecorderAdvanced = new DataRecorderAdvanced(keyHandle, nodeId);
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

        public DataRecorderAdvanced Advanced
        {
            get { return _dataRecorderAdvanced; }
        }
    }

}
