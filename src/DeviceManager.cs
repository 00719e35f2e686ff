using System;

namespace EposCmd.Net
{
    /// <summary>
    /// Class that manages an Epos device. Hardware devices need to be participated in a network by a so called device manager
    /// to use it for communication. Since DeviceManager implementations are platform dependent a factory class on the
    /// platform specific branch should create an instance of this class
    /// </summary>
    public class DeviceManager:ErrorHandling
    {
        #region attributes

        private int _keyHandle;
        private EposCmd.Net.Vcs.Helper.Initialization.Communication _communication = null;
        private uint _baudrate;
        private uint _timeout;
        private uint _gatewayBaudrate;
        private const uint DefaultBaudrate = 38400;
        private const uint DefaultTimeout = 500;
        #endregion


        /// <summary>
        /// Initializes a DeviceManager using dialogs with the plattform specific standard use interface
        /// to select the device, protocol stack, interface and port.
        /// </summary>
        public DeviceManager()
        {
            // Init is paired with Cleanup on the failed-open path below and in Dispose, so each
            // successful construction must end in exactly one Dispose to balance it.
            VcsWrapper.Device.Init();
            // Defaults stay in place only if the settings read below is skipped; the dialog
            // constructor overwrites them from the device, the named constructor keeps them.
            _baudrate = DefaultBaudrate;
            _timeout = DefaultTimeout;
            _communication = new Vcs.Helper.Initialization.Communication();
            // A null here throws before Cleanup is called, so the Init above is left unbalanced on
            // this path.
            if (_communication == null)
            {
                throw new DeviceException("Communication object cannot be created!");
            }
            _keyHandle = _communication.VcsOpenDeviceDlg();
            // A zero handle is the failure value; LastError must be read before Cleanup, which may
            // reset the driver state it comes from.
            if (_keyHandle == 0)
            {
                ErrorCode = _communication.LastError;
                VcsWrapper.Device.Cleanup();
                throw new DeviceException("Connection failed!", ErrorCode);
            }
            // Reading the settings right after opening makes the cached baudrate and timeout match
            // the opened device rather than the defaults.
            try
            {
                GetProtocolStackSettings(ref _baudrate, ref _timeout); // obtain current baudrate
            }
            catch
            {
                // The caller gets no object to dispose, so the opened handle and Init are
                // released here before the exception goes on.
                Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Initializes a DeviceManager for a specific device using the given names
        /// </summary>
        /// <param name="deviceName">Name of the device</param>
        /// <param name="protocolStackName">Name of the protocol stack</param>
        /// <param name="interfaceName">Name of the interface</param>
        /// <param name="portName">Name of the port</param>
        public DeviceManager(string deviceName, string protocolStackName, string interfaceName, string portName)
        {
            VcsWrapper.Device.Init();
            _baudrate = DefaultBaudrate;
            _timeout = DefaultTimeout;
            _communication = new Vcs.Helper.Initialization.Communication();
            if (_communication == null)
            {
                throw new DeviceException("Communication object cannot be created!");
            }
            // Unlike the dialog constructor, no settings are read afterwards, so the cached fields
            // keep 38400 and 500 until a property getter runs.
            _keyHandle = _communication.VcsOpenDevice(deviceName, protocolStackName, interfaceName, portName);
            if (_keyHandle == 0)
            {
                // LastError is copied before Cleanup for the same reason as in the dialog
                // constructor.
                ErrorCode = _communication.LastError;
                VcsWrapper.Device.Cleanup();
                throw new DeviceException("Connection failed!", ErrorCode);
            }
        }

        /// <summary>
        /// Closes every subdevice and destroys the bus hardware handle
        /// </summary>
        /// <param name="isDisposeByUser">If the dispose method was called by user</param>
        protected override void Dispose(bool isDisposeByUser)
        {
            // Only a user call closes the handle; a finalizer path leaves the native connection
            // open.
            if (isDisposeByUser)
            {
                if (_communication != null && _keyHandle != 0)
                {
                    // Subdevices are closed before their parent device because their handles were
                    // opened through it.
                    _communication.VcsCloseAllSubDevices(_keyHandle);
                    _communication.VcsCloseDevice(_keyHandle);
                    // Zeroing the handle and dropping the communication object makes later
                    // settings calls throw instead of using a closed handle.
                    _keyHandle = 0;
                    _communication = null;
                }
                VcsWrapper.Device.Cleanup();
            }
            //Release unmanaged resources and unregister the object from the finalization waiting table to so that it will not invoke its finalization code.
            GC.SuppressFinalize(this);
            // Set last so the base Dispose() rejects a second call with ObjectDisposedException.
            IsDisposed = true;
        }

        /// <summary>
        /// Sets the protocol stack settings for the whole network. Changed baudrate will be set for new device connections only!
        /// </summary>
        /// <param name="baudrate">New baud rate to be set.</param>
        /// <param name="timeout">New communication timeout to be set.</param>
        private void SetProtocolStackSettings(uint baudrate, uint timeout)
        {
            // The four settings helpers share the same guards: a disposed or never-opened manager
            // throws a DeviceException with error code 0.
            if (_communication == null)
            {
                throw new DeviceException("Communication object not available!");			
            }
            if (_keyHandle == 0)
            {
                throw new DeviceException("Connection handle is not initialized!");
            }
            // On a false return the driver error code is wrapped without a message, so the
            // exception text is "undefined error".
            if (!_communication.VcsSetProtocolStackSettings(_keyHandle, baudrate, timeout))
            {
                throw new DeviceException(_communication.LastError);
            }
        }

        /// <summary>
        /// Gets the currently configured protocol stack settings.
        /// </summary>
        /// <param name="baudrate">Current baudrate on return.</param>
        /// <param name="timeout">Current timeout on return.</param>
        private void GetProtocolStackSettings(ref uint baudrate, ref uint timeout)
        {
            if (_communication == null)
            {
                throw new DeviceException("Communication object not available!");
            }
            if (_keyHandle == 0)
            {
                throw new DeviceException("Connection handle is not initialized!");
            }
            if (!_communication.VcsGetProtocolStackSettings(_keyHandle, ref baudrate, ref timeout))
            {
                throw new DeviceException(_communication.LastError);
            }
        }

        /// <summary>
        /// Sets the gateway settings. Which parameters are used depends on the protocol stack.
        /// </summary>
        /// <param name="baudrate">New baud rate to be set.</param>
        private void SetGatewaySettings(uint baudrate)
        {
            if (_communication == null)
            {
                throw new DeviceException("Communication object not available!");
            }
            if (_keyHandle == 0)
            {
                throw new DeviceException("Connection handle is not initialized!");
            }
            if (!_communication.VcsSetGatewaySettings(_keyHandle, baudrate))
            {
                throw new DeviceException(_communication.LastError);
            }
        }

        /// <summary>
        /// Returns the currently configured gateway settings.
        /// </summary>
        /// <param name="baudrate">Current baudrate on return.</param>
        private void GetGatewaySettings(ref uint baudrate)
        {
            if (_communication == null)
            {
                throw new DeviceException("Communication object not available!");
            }
            if (_keyHandle == 0)
            {
                throw new DeviceException("Connection handle is not initialized!");
            }
            if (!_communication.VcsGetGatewaySettings(_keyHandle, ref baudrate))
            {
                throw new DeviceException(_communication.LastError);
            }
        }
        #region Properties
        public uint Baudrate
        {
            get
            {
                // Each read queries the device and refreshes both cached fields, so reading
                // Baudrate also updates the cached timeout.
                GetProtocolStackSettings(ref _baudrate, ref _timeout);
                return _baudrate;
            }
            set
            {
                uint baudrate = 0;
                uint timeout = 0;
                // The device takes baudrate and timeout together, so the current timeout is read
                // first to write it back unchanged.
                GetProtocolStackSettings(ref baudrate, ref timeout); // get current settings
                SetProtocolStackSettings(value, timeout); // overwrite only baudrate
                // Cached only after the set succeeded; a throw leaves the old cached value.
                _baudrate = value;
            }
        }
        public uint Timeout
        {
            get
            {
                GetProtocolStackSettings(ref _baudrate, ref _timeout);
                return _timeout;
            }
            set
            {
                uint baudrate = 0;
                uint timeout = 0;
                GetProtocolStackSettings(ref baudrate, ref timeout); // get current settings
                SetProtocolStackSettings(baudrate, value); // overwrite only timeout
                // The baudrate read back from the device replaces the cache so both fields reflect
                // one consistent read.
                _baudrate = baudrate;
                _timeout = value;
            }
        }
        public uint GatewayBaudrate
        {
            get
            {
                GetGatewaySettings(ref _gatewayBaudrate);
                return _gatewayBaudrate;
            }
            set
            {
                uint baudrate = 0;
                // The value read here is not passed on; the call only makes a failing read throw
                // before anything is written.
                GetGatewaySettings(ref baudrate); // get current settings
                SetGatewaySettings(value);
                _gatewayBaudrate = value;
            }
        }
        #endregion
        /// <summary>
        /// Creates an instance of a virtual device of the physical device in this network without
        /// subordinate participants.
        /// </summary>
        /// <returns>created virtual device representing the physical device</returns>
        public Device CreateDevice(ushort nodeId)
        {
            // No connection is opened; the device shares the manager's handle, so it becomes
            // unusable once the manager is disposed.
            return new VirtualDevice(_keyHandle, nodeId);
        }

        /// <summary>
        /// Creates an instance of a virtual subdevice of a physical device in the network. The subdevice
        /// has the same access to the physical device as the virtual device but the participants beneath in
        /// the network, too
        /// </summary>
        /// <returns>subdevice</returns>
        public Device CreateSubDevice(ushort nodeId)
        {
            VirtualDevice subdevice = null;
            if (_communication != null)
            {
                // Opens a separate handle through the parent; Dispose closes it via
                // VcsCloseAllSubDevices.
                int keyHandle = _communication.VcsOpenSubDeviceDlg(_keyHandle);
                if (keyHandle != 0)
                {
                    subdevice = new VirtualDevice(keyHandle, nodeId);
                }
            }
            // Returns null instead of throwing when the manager is disposed or the dialog yields
            // no handle, so callers must check.
            return subdevice;
        }


        /// <summary>
        /// Creates an instance of a virtual subdevice of a physical device in the network. The subdevice
        /// has the same access to the physical device as the virtual device but the participants beneath in
        /// the network, too.
        /// </summary>
        /// <param name="subDeviceName">Name of the subdevice. (i.e. "EPOS3")</param>
        /// <param name="protocolStackName">Name of protocol stack. (i.e. "DRAVOVAN SERCOS III" or "CANopen")</param>
        /// <param name="nodeId">Node id (default 0).</param>
        /// <returns>The created subdevice.</returns>
        public Device CreateSubDevice(string subDeviceName, string protocolStackName, ushort nodeId)
        {
            VirtualDevice subdevice = null;
            if (_communication != null)
            {
                int keyHandle = _communication.VcsOpenSubDevice(_keyHandle, subDeviceName, protocolStackName);
                if (keyHandle != 0)
                {
                    subdevice = new VirtualDevice(keyHandle, nodeId);
                }
            }
            // Null on failure, as in the dialog overload; the driver error is not surfaced here.
            return subdevice;
        }
    }
}
