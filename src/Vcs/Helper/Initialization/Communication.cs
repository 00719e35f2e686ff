/*
 * Wraps Device calls for opening and closing devices and sub-devices and for reading or writing
 * their communication settings. The open methods return the native int result unchanged, while
 * every other method reduces its result to a bool by testing for nonzero. Sub-device calls take a
 * deviceHandle parameter, and the inherited ErrorCode is passed by reference on every call.
 */
namespace EposCmd.Net.Vcs.Helper.Initialization
{
	using EposCmd.Net.VcsWrapper;

	internal class Communication : ErrorHandling
    {
        /// <summary>
        /// No conversion to bool: the native return value goes straight back to the caller, so
        /// telling a failed open apart is left to the caller, for example through ErrorCode.
        /// </summary>
        public int VcsOpenDevice(string deviceName, string protocolStackName, string interfaceName, string portName)
        {
            return Device.VcsOpenDevice(deviceName, protocolStackName, interfaceName, portName, ref ErrorCode);
        }

        public int VcsOpenDeviceDlg()
        {
            return Device.VcsOpenDeviceDlg(ref ErrorCode);
        }

        public bool VcsCloseDevice(int keyHandle)
        {
            return Device.VcsCloseDevice(keyHandle, ref ErrorCode) != 0;
        }

        public bool VcsCloseAllDevices()
        {
            return Device.VcsCloseAllDevices(ref ErrorCode) != 0;
        }

        /// <summary>
        /// baudrate and timeout are passed through with no range check here;
        /// VcsGetProtocolStackSettings returns the same pair through ref parameters.
        /// </summary>
        public bool VcsSetProtocolStackSettings(int keyHandle, uint baudrate, uint timeout)
        {
            return Device.VcsSetProtocolStackSettings(keyHandle, baudrate, timeout, ref ErrorCode) != 0;
        
        }

        public bool VcsGetProtocolStackSettings(int keyHandle, ref uint baudrate, ref uint timeout)
        {
            return Device.VcsGetProtocolStackSettings(keyHandle, ref baudrate, ref timeout, ref ErrorCode) != 0;
        
        }

        /// <summary>
        /// Every name, the name size, baud rate, timeout, node id and key handle are ref
        /// parameters, so the native call may change any of them; dialogMode is the only input
        /// passed by value.
        /// </summary>
        public bool VcsFindDeviceCommunicationSettings(ref int keyHandle, ref string deviceName, ref string protocolStackName, ref string interfaceName, ref string portName, ref ushort sizeName, ref uint baudrate, ref uint timeout, ref ushort nodeId, EDialogMode dialogMode)
        {
            return Device.VcsFindDeviceCommunicationSettings(ref keyHandle, ref deviceName, ref protocolStackName, ref interfaceName, ref portName, ref sizeName, ref baudrate, ref timeout, ref nodeId, dialogMode, ref ErrorCode) != 0;
        
        }

        /// <summary>
        /// Returns the native int as is, like VcsOpenDevice, but keyed by an existing deviceHandle
        /// plus two names.
        /// </summary>
        public int VcsOpenSubDevice(int deviceHandle, string deviceName, string protocolStackName)
        {
            return Device.VcsOpenSubDevice(deviceHandle, deviceName, protocolStackName, ref ErrorCode);
        }

        public int VcsOpenSubDeviceDlg(int deviceHandle)
        {
            return Device.VcsOpenSubDeviceDlg(deviceHandle, ref ErrorCode);
        }

        public bool VcsCloseSubDevice(int keyHandle)
        {
            return Device.VcsCloseSubDevice(keyHandle, ref ErrorCode) != 0;
        }

        public bool VcsCloseAllSubDevices(int deviceHandle)
        {
            return Device.VcsCloseAllSubDevices(deviceHandle, ref ErrorCode) != 0;
        }

        /// <summary>
        /// Gateway settings are keyed by deviceHandle and carry only a baud rate;
        /// VcsGetGatewaySettings returns it by ref.
        /// </summary>
        public bool VcsSetGatewaySettings(int deviceHandle, uint baudrate)
        {
            return Device.VcsSetGatewaySettings(deviceHandle, baudrate, ref ErrorCode) != 0;
        }

        public bool VcsGetGatewaySettings(int deviceHandle, ref uint baudrate)
        {
            return Device.VcsGetGatewaySettings(deviceHandle, ref baudrate, ref ErrorCode) != 0;
        }

        /// <summary>
        /// Here sizeName is passed by value, unlike the device-level version where it is ref, and
        /// there is no interface, port or timeout argument.
        /// </summary>
        public bool VcsFindSubDeviceCommunicationSettings(int deviceHandle, ref int keyHandle, ref string deviceName, ref string protocolStackName, ushort sizeName, ref uint baudrate, ref ushort nodeId, EDialogMode dialogMode)
        {
            return Device.VcsFindSubDeviceCommunicationSettings(deviceHandle, ref keyHandle, ref deviceName, ref protocolStackName, sizeName, ref baudrate, ref nodeId, dialogMode, ref ErrorCode) != 0;
        
        }
    }
}
