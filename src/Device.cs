using EposCmd.Net.DeviceCmdSet.Configuration;
using EposCmd.Net.DeviceCmdSet.DataRecorder;
using EposCmd.Net.DeviceCmdSet.Initialization;
using EposCmd.Net.DeviceCmdSet.LowLayer;
using EposCmd.Net.DeviceCmdSet.Operation;

namespace EposCmd.Net
{
    /// <summary>
    /// Abstract class Device. Device is the EposCmd.Net representation of a virtual devices or virtual subdevices.
    /// Virutal devices are always accessible from a DeviceManager.
    /// </summary>
    public abstract class Device
    {
        /// <summary>
        /// Both values are fixed once by the derived constructor and shared by all five command
        /// groups.
        /// </summary>
        private int _keyHandle;
        private ushort _nodeId;
        /// <summary>
        /// Gets the Epos device command set for device initialization
        /// </summary>
        public abstract Initialization Initialization { get; }

        /// <summary>
        /// Gets the Epos device command set for device configuration
        /// </summary>
        public abstract Configuration Configuration { get; }

        /// <summary>
        /// Gets the Epos device command set for the low layer device interface
        /// </summary>
        public abstract LowLayer LowLayer { get; }

        /// <summary>
        /// Gets the Epos device command set for a higher operational device layer
        /// </summary>
        public abstract Operation Operation { get; }

        /// <summary>
        /// Gets the Epos device command set for the data recorder layer
        /// </summary>
        public abstract DataRecorder DataRecording { get; }

        /// <summary>
        /// Key handle.
        /// </summary>
        protected int KeyHandle
        {
            get { return _keyHandle; }
            set { _keyHandle = value; }
        }
        /// <summary>
        /// Node id.
        /// </summary>
        protected ushort NodeId
        {
            get { return _nodeId; }
            set { _nodeId = value; }
        }
    }

    /// <summary>
    /// Base class of all Epos device command object groups
    /// </summary>
    public class DeviceCommandGroup:ErrorHandling
    {
        /// <summary>
        /// Present instance of a Epos device
        /// </summary>
        protected int KeyHandle;
        /// <summary>
        /// Node id, zero for a local device, 1 to 127 for a network device
        /// </summary>
        protected ushort NodeId;
    }

    /// <summary>
    /// Each command group gets a copy of the handle and node id, so changing KeyHandle or NodeId
    /// later does not reach groups already created.
    /// </summary>
    internal class VirtualDevice : Device
    {
        private Initialization _initialization;
        private Configuration _configuration;
        private LowLayer _lowLayer;
        private DataRecorder _dataRecording;
        private Operation _operation;
        internal VirtualDevice(int keyHandle, ushort nodeId)
        {
            KeyHandle = keyHandle;
            NodeId = nodeId;
            _initialization = new Initialization(KeyHandle, NodeId);
            _configuration = new Configuration(KeyHandle, NodeId);
            _lowLayer = new LowLayer(KeyHandle, NodeId);
            _dataRecording = new DataRecorder(KeyHandle, NodeId);
            // All groups are built eagerly; the getters below never return null.
            _operation = new Operation(KeyHandle, NodeId);

        }

        /// <summary>
        /// Gets the Epos device command set for the intialization layer
        /// </summary>
        public override Initialization Initialization => _initialization;

        /// <summary>
        /// Gets the Epos device command set for device configuration
        /// </summary>
        public override Configuration Configuration => _configuration;
        /// <summary>
        /// Gets the Epos device command set for the low layer device interface
        /// </summary>
        public override LowLayer LowLayer => _lowLayer;

        /// <summary>
        /// Gets the Epos device command set for a higher operational device layer
        /// </summary>
        public override Operation Operation => _operation;

        /// <summary>
        /// Gets the Epos device command set for the data recorder layer
        /// </summary>
        public override DataRecorder DataRecording => _dataRecording;
    }
}
