/*
 * Declares the P/Invoke entry points into the native EposCmd library, plus managed wrappers for
 * the calls that return text or need buffers. The public externs are called directly by the
 * command groups, which compare the int result with 0. The string-returning wrappers allocate
 * StringBuilder buffers, call a private extern and copy the text into ref strings only when the
 * call succeeded. A process-wide counter pairs Init with Cleanup, so the driver's devices are
 * closed once, when the count returns to zero.
 */
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace EposCmd.Net.VcsWrapper
{
    /// <summary>
    /// Direct calls into the native EposCmd driver (libEposCmd). Every member returns nonzero on
    /// success and 0 on failure, with the driver's code in errorCode.
    /// </summary>
    public static class Device
    {
        /// <summary>
        /// Every DllImport below refers to this name, so changing it redirects all entry points at
        /// once.
        /// </summary>
        private const string Lib = "EposCmd";
        /// <summary>
        /// Capacity in characters for every fixed-size name buffer in this class, also passed to
        /// the driver as the maximum, so buffer and limit always match.
        /// </summary>
        private const int NameSize = 256;
        /// <summary>
        /// Count of Init calls not yet matched by Cleanup; it is static, so every DeviceManager in
        /// the process shares it.
        /// </summary>
        private static int _openManagers;

        /// <summary>
        /// Called by each DeviceManager before it opens a connection; paired with Cleanup.
        /// </summary>
        public static void Init()
        {
            // Interlocked makes the increment atomic, so managers created on different threads are
            // still counted correctly.
            Interlocked.Increment(ref _openManagers);
        }

        /// <summary>
        /// The last Cleanup of all opened managers closes whatever the driver still holds open.
        /// </summary>
        public static void Cleanup()
        {
            // Only the call that brings the count to 0 closes the devices: with two managers, the
            // first Cleanup goes from 2 to 1 and does nothing, and the second goes from 1 to 0 and
            // closes.
            if (Interlocked.Decrement(ref _openManagers) == 0)
            {
                // The close result and its error code are discarded; Cleanup reports nothing to
                // its caller.
                uint errorCode = 0;
                VcsCloseAllDevices(ref errorCode);
            }
        }

        public static int VcsGetDriverInfo(ref string libraryName, ref string libraryVersion, ref uint errorCode)
        {
            // Two separate buffers of NameSize characters receive the name and the version; each
            // size is passed next to its buffer.
            var name = new StringBuilder(NameSize);
            var version = new StringBuilder(NameSize);
            int result = GetDriverInfo(name, NameSize, version, NameSize, ref errorCode);
            // The ref strings are assigned only on success, so on failure they keep whatever the
            // caller passed in, such as null.
            if (result != 0)
            {
                libraryName = name.ToString();
                libraryVersion = version.ToString();
            }
            return result;
        }

        public static int VcsGetErrorInfo(uint errorCodeValue, ref string errorInfo, ushort maxStrSize)
        {
            // Unlike the other wrappers, the buffer size comes from the caller and serves as both
            // the capacity and the driver's limit.
            var info = new StringBuilder(maxStrSize);
            // This extern takes no errorCode argument, so its result is the only sign of failure.
            int result = GetErrorInfo(errorCodeValue, info, maxStrSize);
            if (result != 0)
            {
                errorInfo = info.ToString();
            }
            return result;
        }

        /// <summary>
        /// The four selections below return the entry at index startOfSelection (0 is the first);
        /// endOfSelection is 1 at the last entry.
        /// </summary>
        public static int VcsGetDeviceNameSelection(int startOfSelection, ref string deviceNameSel, ref int endOfSelection, ref uint errorCode)
        {
            var name = new StringBuilder(NameSize);
            // NameSize is passed as a ushort to match the extern's maxStrSize parameter.
            int result = GetDeviceNameSelection(startOfSelection, name, NameSize, ref endOfSelection, ref errorCode);
            if (result != 0)
            {
                deviceNameSel = name.ToString();
            }
            return result;
        }

        public static int VcsGetProtocolStackNameSelection(string deviceName, int startOfSelection, ref string protocolStackNameSel, ref int endOfSelection, ref uint errorCode)
        {
            var name = new StringBuilder(NameSize);
            // deviceName goes in as a plain string, marshalled with DllImport's default character
            // set.
            int result = GetProtocolStackNameSelection(deviceName, startOfSelection, name, NameSize, ref endOfSelection, ref errorCode);
            if (result != 0)
            {
                protocolStackNameSel = name.ToString();
            }
            return result;
        }

        public static int VcsGetInterfaceNameSelection(string deviceName, string protocolStackName, int startOfSelection, ref string interfaceNameSel, ref int endOfSelection, ref uint errorCode)
        {
            var name = new StringBuilder(NameSize);
            int result = GetInterfaceNameSelection(deviceName, protocolStackName, startOfSelection, name, NameSize, ref endOfSelection, ref errorCode);
            if (result != 0)
            {
                interfaceNameSel = name.ToString();
            }
            return result;
        }

        public static int VcsGetPortNameSelection(string deviceName, string protocolStackName, string interfaceName, int startOfSelection, ref string portNameSel, ref int endOfSelection, ref uint errorCode)
        {
            var name = new StringBuilder(NameSize);
            // The three earlier names are passed through unchanged; only portNameSel and
            // endOfSelection come back.
            int result = GetPortNameSelection(deviceName, protocolStackName, interfaceName, startOfSelection, name, NameSize, ref endOfSelection, ref errorCode);
            if (result != 0)
            {
                portNameSel = name.ToString();
            }
            return result;
        }

        /// <summary>
        /// The names come back in buffers of sizeName characters.
        /// </summary>
        public static int VcsFindDeviceCommunicationSettings(ref int keyHandle, ref string deviceName, ref string protocolStackName, ref string interfaceName, ref string portName, ref ushort sizeName, ref uint baudrate, ref uint timeout, ref ushort nodeId, EDialogMode dialogMode, ref uint errorCode)
        {
            // All four buffers use the caller's sizeName, which is also passed to the driver as
            // the single limit for each of them.
            var device = new StringBuilder(sizeName);
            var stack = new StringBuilder(sizeName);
            // port is created before iface, but the call below passes iface first, matching the
            // extern's parameter order, so each name lands in the right string.
            var port = new StringBuilder(sizeName);
            var iface = new StringBuilder(sizeName);
            // keyHandle, baudrate, timeout and nodeId are passed by ref straight through, so the
            // driver writes them with no success check here; sizeName goes by value and is never
            // written back.
            int result = FindDeviceCommunicationSettings(ref keyHandle, device, stack, iface, port, sizeName, ref baudrate, ref timeout, ref nodeId, dialogMode, ref errorCode);
            if (result != 0)
            {
                // The strings are copied only on success; on failure the ref strings keep their
                // prior values.
                deviceName = device.ToString();
                protocolStackName = stack.ToString();
                interfaceName = iface.ToString();
                portName = port.ToString();
            }
            return result;
        }

        public static int VcsFindSubDeviceCommunicationSettings(int deviceHandle, ref int keyHandle, ref string deviceName, ref string protocolStackName, ushort sizeName, ref uint baudrate, ref ushort nodeId, EDialogMode dialogMode, ref uint errorCode)
        {
            // Same pattern for a sub device: two buffers of sizeName characters, where sizeName is
            // a plain parameter rather than ref.
            var device = new StringBuilder(sizeName);
            var stack = new StringBuilder(sizeName);
            // deviceHandle goes in by value; keyHandle, baudrate and nodeId come back by ref.
            int result = FindSubDeviceCommunicationSettings(deviceHandle, ref keyHandle, device, stack, sizeName, ref baudrate, ref nodeId, dialogMode, ref errorCode);
            if (result != 0)
            {
                deviceName = device.ToString();
                protocolStackName = stack.ToString();
            }
            return result;
        }

        /// <summary>
        /// Fills dataVectorBuffer, which must hold the channel's samples.
        /// </summary>
        public static int VcsReadChannelDataVector(int keyHandle, ushort nodeId, byte channelNumber, ref byte[] dataVectorBuffer, ref uint errorCode)
        {
            // The array length becomes the size limit, so a 2000-byte array passes 2000 as
            // vectorBufferSize; a null buffer throws NullReferenceException here before the driver
            // is called. A byte array is blittable, so the runtime pins it and the driver's writes
            // appear in the caller's array.
            return ReadChannelDataVector(keyHandle, nodeId, channelNumber, dataVectorBuffer, (uint)dataVectorBuffer.Length, ref errorCode);
        }

        /// <summary>
        /// Fills dataBuffer, of which bufferSizeToRead bytes may be written, with the whole recorder
        /// buffer; bufferSizeRead gives the bytes used.
        /// </summary>
        public static int VcsReadDataBuffer(int keyHandle, ushort nodeId, ref byte[] dataBuffer, uint bufferSizeToRead, ref uint bufferSizeRead, ref ushort vectorStartOffset, ref ushort maxNbOfSamples, ref ushort numberOfRecordedSamples, ref uint errorCode)
        {
            // Unlike ReadChannelDataVector, the size comes from the caller rather than from the
            // array length, so bufferSizeToRead and the array size are separate values.
            return ReadDataBuffer(keyHandle, nodeId, dataBuffer, bufferSizeToRead, ref bufferSizeRead, ref vectorStartOffset, ref maxNbOfSamples, ref numberOfRecordedSamples, ref errorCode);
        }

        public static int VcsExtractChannelDataVector(int keyHandle, ushort nodeId, byte channelNumber, ref byte[] dataBuffer, uint bufferSize, ref byte[] dataVectorBuffer, uint vectorBufferSize, ushort vectorStartOffset, ushort maxNbOfSamples, ushort numberOfRecordedSamples, ref uint errorCode)
        {
            // Pure pass-through: both arrays and all sizes and counts go to the driver unchanged,
            // and no ref argument is reassigned here.
            return ExtractChannelDataVector(keyHandle, nodeId, channelNumber, dataBuffer, bufferSize, dataVectorBuffer, vectorBufferSize, vectorStartOffset, maxNbOfSamples, numberOfRecordedSamples, ref errorCode);
        }

        /// <summary>
        /// The private externs below back the string and buffer wrappers above; StringBuilder
        /// parameters are marshalled as writable character buffers of their capacity.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_GetDriverInfo")]
        private static extern int GetDriverInfo(StringBuilder libraryName, ushort maxNameSize, StringBuilder libraryVersion, ushort maxVersionSize, ref uint errorCode);

        /// <summary>
        /// errorCodeValue is the code to describe, such as the ErrorCode a DeviceException carries,
        /// passed by value.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_GetErrorInfo")]
        private static extern int GetErrorInfo(uint errorCodeValue, StringBuilder errorInfo, ushort maxStrSize);

        [DllImport(Lib, EntryPoint = "VCS_GetDeviceNameSelection")]
        private static extern int GetDeviceNameSelection(int startOfSelection, StringBuilder deviceNameSel, ushort maxStrSize, ref int endOfSelection, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_GetProtocolStackNameSelection")]
        private static extern int GetProtocolStackNameSelection(string deviceName, int startOfSelection, StringBuilder protocolStackNameSel, ushort maxStrSize, ref int endOfSelection, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_GetInterfaceNameSelection")]
        private static extern int GetInterfaceNameSelection(string deviceName, string protocolStackName, int startOfSelection, StringBuilder interfaceNameSel, ushort maxStrSize, ref int endOfSelection, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_GetPortNameSelection")]
        private static extern int GetPortNameSelection(string deviceName, string protocolStackName, string interfaceName, int startOfSelection, StringBuilder portNameSel, ushort maxStrSize, ref int endOfSelection, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_FindDeviceCommunicationSettings")]
        private static extern int FindDeviceCommunicationSettings(ref int keyHandle, StringBuilder deviceName, StringBuilder protocolStackName, StringBuilder interfaceName, StringBuilder portName, ushort sizeName, ref uint baudrate, ref uint timeout, ref ushort nodeId, EDialogMode dialogMode, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_FindSubDeviceCommunicationSettings")]
        private static extern int FindSubDeviceCommunicationSettings(int deviceHandle, ref int keyHandle, StringBuilder deviceName, StringBuilder protocolStackName, ushort sizeName, ref uint baudrate, ref ushort nodeId, EDialogMode dialogMode, ref uint errorCode);

        /// <summary>
        /// byte[] here rather than ref byte[], so the array itself is passed and the driver writes
        /// into its elements.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_ReadChannelDataVector")]
        private static extern int ReadChannelDataVector(int keyHandle, ushort nodeId, byte channelNumber, byte[] dataVectorBuffer, uint vectorBufferSize, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_ReadDataBuffer")]
        private static extern int ReadDataBuffer(int keyHandle, ushort nodeId, byte[] dataBuffer, uint bufferSizeToRead, ref uint bufferSizeRead, ref ushort vectorStartOffset, ref ushort maxNbOfSamples, ref ushort numberOfRecordedSamples, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_ExtractChannelDataVector")]
        private static extern int ExtractChannelDataVector(int keyHandle, ushort nodeId, byte channelNumber, byte[] dataBuffer, uint bufferSize, byte[] dataVectorBuffer, uint vectorBufferSize, ushort vectorStartOffset, ushort maxNbOfSamples, ushort numberOfRecordedSamples, ref uint errorCode);

        /// <summary>
        /// From here on the externs are public and called directly by the command groups, which
        /// check the int result against 0.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_ActivateAnalogCurrentSetpoint")]
        public static extern int VcsActivateAnalogCurrentSetpoint(int keyHandle, ushort nodeId, ushort analogInputNumber, float scaling, short offset, ref uint errorCode);

        /// <summary>
        /// Same shape as the current variant, except that the offset is an int rather than a short.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_ActivateAnalogPositionSetpoint")]
        public static extern int VcsActivateAnalogPositionSetpoint(int keyHandle, ushort nodeId, ushort analogInputNumber, float scaling, int offset, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_ActivateAnalogVelocitySetpoint")]
        public static extern int VcsActivateAnalogVelocitySetpoint(int keyHandle, ushort nodeId, ushort analogInputNumber, float scaling, int offset, ref uint errorCode);

        /// <summary>
        /// objectIndex is 16 bits and objectSubIndex and objectSize are 8 bits each, matching the
        /// arguments of Setup.ActivateChannel.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_ActivateChannel")]
        public static extern int VcsActivateChannel(int keyHandle, ushort nodeId, byte channelNumber, ushort objectIndex, byte objectSubIndex, byte objectSize, ref uint errorCode);

        /// <summary>
        /// The Activate...Mode externs that follow share this signature: handle, node id and the
        /// error code by ref.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_ActivateCurrentMode")]
        public static extern int VcsActivateCurrentMode(int keyHandle, ushort nodeId, ref uint errorCode);

        /// <summary>
        /// Homing mode is activated here, and homing is started separately through VcsFindHome with
        /// a method value.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_ActivateHomingMode")]
        public static extern int VcsActivateHomingMode(int keyHandle, ushort nodeId, ref uint errorCode);

        /// <summary>
        /// Interpolated position mode has its own buffer calls further down:
        /// VcsAddPvtValueToIpmBuffer, VcsClearIpmBuffer and VcsStartIpmTrajectory.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_ActivateInterpolatedPositionMode")]
        public static extern int VcsActivateInterpolatedPositionMode(int keyHandle, ushort nodeId, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_ActivateMasterEncoderMode")]
        public static extern int VcsActivateMasterEncoderMode(int keyHandle, ushort nodeId, ref uint errorCode);

        /// <summary>
        /// Position compare and position marker activation each name one digital line, an output
        /// and an input respectively, plus an int polarity.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_ActivatePositionCompare")]
        public static extern int VcsActivatePositionCompare(int keyHandle, ushort nodeId, ushort digitalOutputNumber, int polarity, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_ActivatePositionMarker")]
        public static extern int VcsActivatePositionMarker(int keyHandle, ushort nodeId, ushort digitalInputNumber, int polarity, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_ActivatePositionMode")]
        public static extern int VcsActivatePositionMode(int keyHandle, ushort nodeId, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_ActivateProfilePositionMode")]
        public static extern int VcsActivateProfilePositionMode(int keyHandle, ushort nodeId, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_ActivateProfileVelocityMode")]
        public static extern int VcsActivateProfileVelocityMode(int keyHandle, ushort nodeId, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_ActivateStepDirectionMode")]
        public static extern int VcsActivateStepDirectionMode(int keyHandle, ushort nodeId, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_ActivateVelocityMode")]
        public static extern int VcsActivateVelocityMode(int keyHandle, ushort nodeId, ref uint errorCode);

        /// <summary>
        /// position and velocity are signed 32-bit while time is a single byte, so a time above 255
        /// cannot be passed.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_AddPvtValueToIpmBuffer")]
        public static extern int VcsAddPvtValueToIpmBuffer(int keyHandle, ushort nodeId, int position, int velocity, byte time, ref uint errorCode);

        /// <summary>
        /// The configuration enum is marshalled as its underlying int; executionMask is a plain
        /// int.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_AnalogInputConfiguration")]
        public static extern int VcsAnalogInputConfiguration(int keyHandle, ushort nodeId, ushort analogInputNb, EAnalogInputConfiguration configuration, int executionMask, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_AnalogOutputConfiguration")]
        public static extern int VcsAnalogOutputConfiguration(int keyHandle, ushort nodeId, ushort analogOutputNb, EAnalogOutputConfiguration configuration, ref uint errorCode);

        /// <summary>
        /// Clears a fault with nothing but handle and node; VcsGetFaultState reads the fault flag
        /// as an int.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_ClearFault")]
        public static extern int VcsClearFault(int keyHandle, ushort nodeId, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_ClearIpmBuffer")]
        public static extern int VcsClearIpmBuffer(int keyHandle, ushort nodeId, ref uint errorCode);

        /// <summary>
        /// Needs no handle; Cleanup calls it once the manager count reaches 0.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_CloseAllDevices")]
        public static extern int VcsCloseAllDevices(ref uint errorCode);

        /// <summary>
        /// Takes the device handle rather than a key handle, like the other sub device calls.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_CloseAllSubDevices")]
        public static extern int VcsCloseAllSubDevices(int deviceHandle, ref uint errorCode);

        /// <summary>
        /// Closes one key handle, whereas VcsCloseAllDevices takes none and is the call Cleanup
        /// uses.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_CloseDevice")]
        public static extern int VcsCloseDevice(int keyHandle, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_CloseSubDevice")]
        public static extern int VcsCloseSubDevice(int keyHandle, ref uint errorCode);

        /// <summary>
        /// Takes no channel number, unlike VcsActivateChannel, so it covers every channel at once.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_DeactivateAllChannels")]
        public static extern int VcsDeactivateAllChannels(int keyHandle, ushort nodeId, ref uint errorCode);

        /// <summary>
        /// The deactivate calls name one analog input; the disable calls below take only handle and
        /// node.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_DeactivateAnalogCurrentSetpoint")]
        public static extern int VcsDeactivateAnalogCurrentSetpoint(int keyHandle, ushort nodeId, ushort analogInputNumber, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_DeactivateAnalogPositionSetpoint")]
        public static extern int VcsDeactivateAnalogPositionSetpoint(int keyHandle, ushort nodeId, ushort analogInputNumber, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_DeactivateAnalogVelocitySetpoint")]
        public static extern int VcsDeactivateAnalogVelocitySetpoint(int keyHandle, ushort nodeId, ushort analogInputNumber, ref uint errorCode);

        /// <summary>
        /// Position compare and marker deactivation name the same kind of digital line number that
        /// their activation took.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_DeactivatePositionCompare")]
        public static extern int VcsDeactivatePositionCompare(int keyHandle, ushort nodeId, ushort digitalOutputNumber, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_DeactivatePositionMarker")]
        public static extern int VcsDeactivatePositionMarker(int keyHandle, ushort nodeId, ushort digitalInputNumber, ref uint errorCode);

        /// <summary>
        /// homePosition is a signed 32-bit value, so positions below zero can be defined.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_DefinePosition")]
        public static extern int VcsDefinePosition(int keyHandle, ushort nodeId, int homePosition, ref uint errorCode);

        /// <summary>
        /// Besides the configuration enum, mask, polarity and executionMask are three separate ints
        /// passed by value.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_DigitalInputConfiguration")]
        public static extern int VcsDigitalInputConfiguration(int keyHandle, ushort nodeId, ushort digitalInputNb, EDigitalInputConfiguration configuration, int mask, int polarity, int executionMask, ref uint errorCode);

        /// <summary>
        /// state, mask and polarity are ints, placed after the configuration enum.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_DigitalOutputConfiguration")]
        public static extern int VcsDigitalOutputConfiguration(int keyHandle, ushort nodeId, ushort digitalOutputNb, EDigitalOutputConfiguration configuration, int state, int mask, int polarity, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_DisableAllTriggers")]
        public static extern int VcsDisableAllTriggers(int keyHandle, ushort nodeId, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_DisableAnalogCurrentSetpoint")]
        public static extern int VcsDisableAnalogCurrentSetpoint(int keyHandle, ushort nodeId, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_DisableAnalogPositionSetpoint")]
        public static extern int VcsDisableAnalogPositionSetpoint(int keyHandle, ushort nodeId, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_DisableAnalogVelocitySetpoint")]
        public static extern int VcsDisableAnalogVelocitySetpoint(int keyHandle, ushort nodeId, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_DisablePositionCompare")]
        public static extern int VcsDisablePositionCompare(int keyHandle, ushort nodeId, ref uint errorCode);

        /// <summary>
        /// The window disable calls take no values; the enable calls below take the window and its
        /// time.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_DisablePositionWindow")]
        public static extern int VcsDisablePositionWindow(int keyHandle, ushort nodeId, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_DisableVelocityWindow")]
        public static extern int VcsDisableVelocityWindow(int keyHandle, ushort nodeId, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_EnableAnalogCurrentSetpoint")]
        public static extern int VcsEnableAnalogCurrentSetpoint(int keyHandle, ushort nodeId, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_EnableAnalogPositionSetpoint")]
        public static extern int VcsEnableAnalogPositionSetpoint(int keyHandle, ushort nodeId, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_EnableAnalogVelocitySetpoint")]
        public static extern int VcsEnableAnalogVelocitySetpoint(int keyHandle, ushort nodeId, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_EnablePositionCompare")]
        public static extern int VcsEnablePositionCompare(int keyHandle, ushort nodeId, ref uint errorCode);

        /// <summary>
        /// The window is unsigned 32-bit and its time a ushort; the velocity window call below has
        /// the same shape.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_EnablePositionWindow")]
        public static extern int VcsEnablePositionWindow(int keyHandle, ushort nodeId, uint positionWindow, ushort positionWindowTime, ref uint errorCode);

        /// <summary>
        /// EDataRecorderTriggerType is int-backed, so it crosses as a 32-bit value.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_EnableTrigger")]
        public static extern int VcsEnableTrigger(int keyHandle, ushort nodeId, EDataRecorderTriggerType triggerType, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_EnableVelocityWindow")]
        public static extern int VcsEnableVelocityWindow(int keyHandle, ushort nodeId, uint velocityWindow, ushort velocityWindowTime, ref uint errorCode);

        /// <summary>
        /// fileName is marshalled with the default character set, like every string parameter here.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_ExportChannelDataToFile")]
        public static extern int VcsExportChannelDataToFile(int keyHandle, ushort nodeId, string fileName, ref uint errorCode);

        /// <summary>
        /// showDlg and showMsg are ints, not bools, so callers pass numbers.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_ExportParameter")]
        public static extern int VcsExportParameter(int keyHandle, ushort nodeId, string parameterFileName, string binaryFile, string userId, string comment, int showDlg, int showMsg, ref uint errorCode);

        /// <summary>
        /// EHomingMethod values are passed as their declared numbers, for example 35 for
        /// HmActualPosition.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_FindHome")]
        public static extern int VcsFindHome(int keyHandle, ushort nodeId, EHomingMethod homingMethod, ref uint errorCode);

        /// <summary>
        /// Needs only handle and node, like starting and stopping the recorder.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_ForceTrigger")]
        public static extern int VcsForceTrigger(int keyHandle, ushort nodeId, ref uint errorCode);

        /// <summary>
        /// All digital inputs arrive packed into one ushort.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_GetAllDigitalInputs")]
        public static extern int VcsGetAllDigitalInputs(int keyHandle, ushort nodeId, ref ushort inputs, ref uint errorCode);

        /// <summary>
        /// Outputs come back packed the same way as inputs, in a single ushort.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_GetAllDigitalOutputs")]
        public static extern int VcsGetAllDigitalOutputs(int keyHandle, ushort nodeId, ref ushort outputs, ref uint errorCode);

        /// <summary>
        /// The raw analog value is a ushort, while the voltage variant below returns an int.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_GetAnalogInput")]
        public static extern int VcsGetAnalogInput(int keyHandle, ushort nodeId, ushort inputNumber, ref ushort analogValue, ref uint errorCode);

        /// <summary>
        /// The configuration enum selects which input function is read; the state comes back as an
        /// int.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_GetAnalogInputState")]
        public static extern int VcsGetAnalogInputState(int keyHandle, ushort nodeId, EAnalogInputConfiguration configuration, ref int stateValue, ref uint errorCode);

        /// <summary>
        /// voltageValue is a signed int, so negative voltages can be represented.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_GetAnalogInputVoltage")]
        public static extern int VcsGetAnalogInputVoltage(int keyHandle, ushort nodeId, ushort inputNumber, ref int voltageValue, ref uint errorCode);

        /// <summary>
        /// Public, unlike the other selection externs: the baud rate is a uint, so no string
        /// wrapper stands in front of it.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_GetBaudrateSelection")]
        public static extern int VcsGetBaudrateSelection(string deviceName, string protocolStackName, string interfaceName, string portName, int startOfSelection, ref uint baudrateSel, ref int endOfSelection, ref uint errorCode);

        /// <summary>
        /// Gains addressed through EController and EGain are 64-bit ulongs, unlike the ushort
        /// regulator gains further down.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_GetControllerGain")]
        public static extern int VcsGetControllerGain(int keyHandle, ushort nodeId, EController controller, EGain gain, ref ulong value, ref uint errorCode);

        /// <summary>
        /// The Ex variants below return an int where this one returns a short.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_GetCurrentIs")]
        public static extern int VcsGetCurrentIs(int keyHandle, ushort nodeId, ref short currentIs, ref uint errorCode);

        /// <summary>
        /// The averaged current has the same short and Ex int forms as the instantaneous one.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_GetCurrentIsAveraged")]
        public static extern int VcsGetCurrentIsAveraged(int keyHandle, ushort nodeId, ref short currentIsAveraged, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_GetCurrentIsAveragedEx")]
        public static extern int VcsGetCurrentIsAveragedEx(int keyHandle, ushort nodeId, ref int currentIsAveraged, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_GetCurrentIsEx")]
        public static extern int VcsGetCurrentIsEx(int keyHandle, ushort nodeId, ref int currentIs, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_GetCurrentMust")]
        public static extern int VcsGetCurrentMust(int keyHandle, ushort nodeId, ref short currentMust, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_GetCurrentMustEx")]
        public static extern int VcsGetCurrentMustEx(int keyHandle, ushort nodeId, ref int currentMust, ref uint errorCode);

        /// <summary>
        /// Current and velocity regulator gains have p and i; the position regulator also has d.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_GetCurrentRegulatorGain")]
        public static extern int VcsGetCurrentRegulatorGain(int keyHandle, ushort nodeId, ref ushort p, ref ushort i, ref uint errorCode);

        /// <summary>
        /// The Ex variant widens both currents from ushort to uint and keeps the thermal time
        /// constant a ushort.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_GetDcMotorParameter")]
        public static extern int VcsGetDcMotorParameter(int keyHandle, ushort nodeId, ref ushort nominalCurrent, ref ushort maxOutputCurrent, ref ushort thermalTimeConstant, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_GetDcMotorParameterEx")]
        public static extern int VcsGetDcMotorParameterEx(int keyHandle, ushort nodeId, ref uint nominalCurrent, ref uint maxOutputCurrent, ref ushort thermalTimeConstant, ref uint errorCode);

        /// <summary>
        /// deviceErrorIndex is a byte, as is the count returned by VcsGetNbOfDeviceError.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_GetDeviceErrorCode")]
        public static extern int VcsGetDeviceErrorCode(int keyHandle, ushort nodeId, byte deviceErrorIndex, ref uint deviceErrorCode, ref uint errorCode);

        /// <summary>
        /// Takes a StringBuilder directly, so InitializationAdvanced sizes the buffer itself.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_GetDeviceName")]
        public static extern int VcsGetDeviceName(int keyHandle, StringBuilder deviceName, ushort maxStrSize, ref uint errorCode);

        /// <summary>
        /// isDisabled comes back as an int rather than a bool.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_GetDisableState")]
        public static extern int VcsGetDisableState(int keyHandle, ushort nodeId, ref int isDisabled, ref uint errorCode);

        /// <summary>
        /// numberOfPolePairs is a single byte, as in the Set counterpart.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_GetEcMotorParameter")]
        public static extern int VcsGetEcMotorParameter(int keyHandle, ushort nodeId, ref ushort nominalCurrent, ref ushort maxOutputCurrent, ref ushort thermalTimeConstant, ref byte numberOfPolePairs, ref uint errorCode);

        /// <summary>
        /// The Ex form widens both currents to uint but keeps the pole pair count a byte.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_GetEcMotorParameterEx")]
        public static extern int VcsGetEcMotorParameterEx(int keyHandle, ushort nodeId, ref uint nominalCurrent, ref uint maxOutputCurrent, ref ushort thermalTimeConstant, ref byte numberOfPolePairs, ref uint errorCode);

        /// <summary>
        /// Each state getter (disable, enable, fault, quick stop) writes one int flag by ref.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_GetEnableState")]
        public static extern int VcsGetEnableState(int keyHandle, ushort nodeId, ref int isEnabled, ref uint errorCode);

        /// <summary>
        /// ESensorType crosses by ref as an int, so the driver writes the enum value directly.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_GetEncoderParameter")]
        public static extern int VcsGetEncoderParameter(int keyHandle, ushort nodeId, ref ushort counts, ref ESensorType positionSensorType, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_GetFaultState")]
        public static extern int VcsGetFaultState(int keyHandle, ushort nodeId, ref int isInFault, ref uint errorCode);

        /// <summary>
        /// The free IPM buffer size comes back as a uint, the same type as maxBufferSize from
        /// VcsGetIpmBufferParameter.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_GetFreeIpmBufferSize")]
        public static extern int VcsGetFreeIpmBufferSize(int keyHandle, ushort nodeId, ref uint bufferSize, ref uint errorCode);

        /// <summary>
        /// Takes a device handle; the gateway baud rate comes back as a uint.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_GetGatewaySettings")]
        public static extern int VcsGetGatewaySettings(int deviceHandle, ref uint baudrate, ref uint errorCode);

        /// <summary>
        /// invertedPolarity is an int flag here and in the incremental and SSI encoder parameter
        /// calls.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_GetHallSensorParameter")]
        public static extern int VcsGetHallSensorParameter(int keyHandle, ushort nodeId, ref int invertedPolarity, ref uint errorCode);

        /// <summary>
        /// Six values come back by ref: the acceleration and the two speeds unsigned, the offset
        /// and home position signed, and the current threshold a ushort; the setter takes them in
        /// the same order.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_GetHomingParameter")]
        public static extern int VcsGetHomingParameter(int keyHandle, ushort nodeId, ref uint homingAcceleration, ref uint speedSwitch, ref uint speedIndex, ref int homeOffset, ref ushort currentThreshold, ref int homePosition, ref uint errorCode);

        /// <summary>
        /// Two separate int flags come back, one for attained and one for error.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_GetHomingState")]
        public static extern int VcsGetHomingState(int keyHandle, ushort nodeId, ref int homingAttained, ref int homingError, ref uint errorCode);

        /// <summary>
        /// encoderResolution is a uint, while the general VcsGetEncoderParameter reports counts as
        /// a ushort.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_GetIncEncoderParameter")]
        public static extern int VcsGetIncEncoderParameter(int keyHandle, ushort nodeId, ref uint encoderResolution, ref int invertedPolarity, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_GetInterfaceName")]
        public static extern int VcsGetInterfaceName(int keyHandle, StringBuilder interfaceName, ushort maxStrSize, ref uint errorCode);

        /// <summary>
        /// Two ushort limits and a uint maximum come back; the setter below takes only the two
        /// limits.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_GetIpmBufferParameter")]
        public static extern int VcsGetIpmBufferParameter(int keyHandle, ushort nodeId, ref ushort underflowWarningLimit, ref ushort overflowWarningLimit, ref uint maxBufferSize, ref uint errorCode);

        /// <summary>
        /// Nine int flags come back by ref: one for the running trajectory and eight for warnings
        /// and errors.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_GetIpmStatus")]
        public static extern int VcsGetIpmStatus(int keyHandle, ushort nodeId, ref int trajectoryRunning, ref int isUnderflowWarning, ref int isOverflowWarning, ref int isVelocityWarning, ref int isAccelerationWarning, ref int isUnderflowError, ref int isOverflowError, ref int isVelocityError, ref int isAccelerationError, ref uint errorCode);

        /// <summary>
        /// Looks up by the same four names VcsOpenDevice takes; the handle comes back by ref rather
        /// than as the result.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_GetKeyHandle")]
        public static extern int VcsGetKeyHandle(string deviceName, string protocolStackName, string interfaceName, string portName, ref int keyHandle, ref uint errorCode);

        /// <summary>
        /// Same layout as VcsGetStepDirectionParameter: two ushort scaling values, a byte polarity
        /// and two uint limits.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_GetMasterEncoderParameter")]
        public static extern int VcsGetMasterEncoderParameter(int keyHandle, ushort nodeId, ref ushort scalingNumerator, ref ushort scalingDenominator, ref byte polarity, ref uint maxVelocity, ref uint maxAcceleration, ref uint errorCode);

        /// <summary>
        /// The three max limits (acceleration, following error, profile velocity) are each one
        /// uint.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_GetMaxAcceleration")]
        public static extern int VcsGetMaxAcceleration(int keyHandle, ushort nodeId, ref uint maxAcceleration, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_GetMaxFollowingError")]
        public static extern int VcsGetMaxFollowingError(int keyHandle, ushort nodeId, ref uint maxFollowingError, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_GetMaxProfileVelocity")]
        public static extern int VcsGetMaxProfileVelocity(int keyHandle, ushort nodeId, ref uint maxProfileVelocity, ref uint errorCode);

        /// <summary>
        /// Mixes an EMotorType by ref with ushort currents, a byte pole pair and a ushort time
        /// constant.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_GetMotorParameter")]
        public static extern int VcsGetMotorParameter(int keyHandle, ushort nodeId, ref EMotorType motorType, ref ushort continuousCurrent, ref ushort peakCurrent, ref byte polePair, ref ushort thermalTimeConstant, ref uint errorCode);

        /// <summary>
        /// EMotorType is int-backed, so MtDcMotor is 0 and MtEcMotor is 1 across the boundary.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_GetMotorType")]
        public static extern int VcsGetMotorType(int keyHandle, ushort nodeId, ref EMotorType motorType, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_GetMovementState")]
        public static extern int VcsGetMovementState(int keyHandle, ushort nodeId, ref int targetReached, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_GetNbOfDeviceError")]
        public static extern int VcsGetNbOfDeviceError(int keyHandle, ushort nodeId, ref byte deviceError, ref uint errorCode);

        /// <summary>
        /// data is a byte array the driver writes into; numberOfBytesToRead is the limit passed in,
        /// and numberOfBytesRead is written back by ref.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_GetObject")]
        public static extern int VcsGetObject(int keyHandle, ushort nodeId, ushort objectIndex, byte objectSubindex, byte[] data, uint numberOfBytesToRead, ref uint numberOfBytesRead, ref uint errorCode);

        /// <summary>
        /// EOperationMode is sbyte-backed, so the driver reads and writes a single signed byte,
        /// which is how negative values such as -1 for OmdPositionMode fit.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_GetOperationMode")]
        public static extern int VcsGetOperationMode(int keyHandle, ushort nodeId, ref EOperationMode operationMode, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_GetPortName")]
        public static extern int VcsGetPortName(int keyHandle, StringBuilder portName, ushort maxStrSize, ref uint errorCode);

        /// <summary>
        /// All three position compare enums come back by ref as ints, followed by three ushort
        /// values.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_GetPositionCompareParameter")]
        public static extern int VcsGetPositionCompareParameter(int keyHandle, ushort nodeId, ref EPositionCompareOperationalMode operationalMode, ref EPositionCompareIntervalMode intervalMode, ref EPositionCompareDirectionDependency directionDependency, ref ushort intervalWidth, ref ushort intervalRepetitions, ref ushort pulseWidth, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_GetPositionIs")]
        public static extern int VcsGetPositionIs(int keyHandle, ushort nodeId, ref int positionIs, ref uint errorCode);

        /// <summary>
        /// The two marker enums come back by ref as ints; the setter takes them in the same order.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_GetPositionMarkerParameter")]
        public static extern int VcsGetPositionMarkerParameter(int keyHandle, ushort nodeId, ref EPositionMarkerEdgeType positionMarkerEdgeType, ref EPositionMarkerMode positionMarkerMode, ref uint errorCode);

        /// <summary>
        /// Must values pair with Is values: position and velocity as int, current as short or, in
        /// the Ex form, int.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_GetPositionMust")]
        public static extern int VcsGetPositionMust(int keyHandle, ushort nodeId, ref int positionMust, ref uint errorCode);

        /// <summary>
        /// Three unsigned values, velocity, acceleration and deceleration; the velocity profile
        /// call has only the last two.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_GetPositionProfile")]
        public static extern int VcsGetPositionProfile(int keyHandle, ushort nodeId, ref uint profileVelocity, ref uint profileAcceleration, ref uint profileDeceleration, ref uint errorCode);

        /// <summary>
        /// Feed forward values are two ushorts for both the position and the velocity regulator.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_GetPositionRegulatorFeedForward")]
        public static extern int VcsGetPositionRegulatorFeedForward(int keyHandle, ushort nodeId, ref ushort velocityFeedForward, ref ushort accelerationFeedForward, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_GetPositionRegulatorGain")]
        public static extern int VcsGetPositionRegulatorGain(int keyHandle, ushort nodeId, ref ushort p, ref ushort i, ref ushort d, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_GetProtocolStackName")]
        public static extern int VcsGetProtocolStackName(int keyHandle, StringBuilder protocolStackName, ushort maxStrSize, ref uint errorCode);

        /// <summary>
        /// Reads the baud rate and timeout of the protocol stack behind keyHandle; no node id is
        /// needed.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_GetProtocolStackSettings")]
        public static extern int VcsGetProtocolStackSettings(int keyHandle, ref uint baudrate, ref uint timeout, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_GetQuickStopState")]
        public static extern int VcsGetQuickStopState(int keyHandle, ushort nodeId, ref int isQuickStopped, ref uint errorCode);

        /// <summary>
        /// The recorder parameters are two ushorts, the same pair Setup.SetRecorderParameter sends.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_GetRecorderParameter")]
        public static extern int VcsGetRecorderParameter(int keyHandle, ushort nodeId, ref ushort samplingPeriod, ref ushort numberOfPrecedingSamples, ref uint errorCode);

        /// <summary>
        /// The sensor type is also the second value of VcsGetEncoderParameter.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_GetSensorType")]
        public static extern int VcsGetSensorType(int keyHandle, ushort nodeId, ref ESensorType sensorType, ref uint errorCode);

        /// <summary>
        /// The plain SSI form reports the data rate and two bit counts as ushorts, plus an int
        /// polarity.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_GetSsiAbsEncoderParameter")]
        public static extern int VcsGetSsiAbsEncoderParameter(int keyHandle, ushort nodeId, ref ushort dataRate, ref ushort numberOfMultiTurnDataBits, ref ushort numberOfSingleTurnDataBits, ref int invertedPolarity, ref uint errorCode);

        /// <summary>
        /// The Ex form adds special data bits, timeout and power-up time to the fields of the plain
        /// form, in that order of position.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_GetSsiAbsEncoderParameterEx")]
        public static extern int VcsGetSsiAbsEncoderParameterEx(int keyHandle, ushort nodeId, ref ushort dataRate, ref ushort numberOfMultiTurnDataBits, ref ushort numberOfSingleTurnDataBits, ref ushort numberOfSpecialDataBits, ref int invertedPolarity, ref ushort timeout, ref ushort powerupTime, ref uint errorCode);

        /// <summary>
        /// EStates is int-backed, with StDisabled as 0 up to StFault as 3.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_GetState")]
        public static extern int VcsGetState(int keyHandle, ushort nodeId, ref EStates state, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_GetStepDirectionParameter")]
        public static extern int VcsGetStepDirectionParameter(int keyHandle, ushort nodeId, ref ushort scalingNumerator, ref ushort scalingDenominator, ref byte polarity, ref uint maxVelocity, ref uint maxAcceleration, ref uint errorCode);

        /// <summary>
        /// Target position is a signed int, and so is the target velocity below, so negative
        /// targets can be represented.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_GetTargetPosition")]
        public static extern int VcsGetTargetPosition(int keyHandle, ushort nodeId, ref int targetPosition, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_GetTargetVelocity")]
        public static extern int VcsGetTargetVelocity(int keyHandle, ushort nodeId, ref int targetVelocity, ref uint errorCode);

        /// <summary>
        /// Both velocity readings are signed 32-bit ints.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_GetVelocityIs")]
        public static extern int VcsGetVelocityIs(int keyHandle, ushort nodeId, ref int velocityIs, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_GetVelocityIsAveraged")]
        public static extern int VcsGetVelocityIsAveraged(int keyHandle, ushort nodeId, ref int velocityIsAveraged, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_GetVelocityMust")]
        public static extern int VcsGetVelocityMust(int keyHandle, ushort nodeId, ref int velocityMust, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_GetVelocityProfile")]
        public static extern int VcsGetVelocityProfile(int keyHandle, ushort nodeId, ref uint profileAcceleration, ref uint profileDeceleration, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_GetVelocityRegulatorFeedForward")]
        public static extern int VcsGetVelocityRegulatorFeedForward(int keyHandle, ushort nodeId, ref ushort velocityFeedForward, ref ushort accelerationFeedForward, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_GetVelocityRegulatorGain")]
        public static extern int VcsGetVelocityRegulatorGain(int keyHandle, ushort nodeId, ref ushort p, ref ushort i, ref uint errorCode);

        /// <summary>
        /// Both unit enums are int-backed, for example VdRpm is 0 and VnMilli is 3.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_GetVelocityUnits")]
        public static extern int VcsGetVelocityUnits(int keyHandle, ushort nodeId, ref EVelocityDimension velDimension, ref EVelocityNotation velNotation, ref uint errorCode);

        /// <summary>
        /// All four version values are ushorts, which the example program prints as four hex digits
        /// each.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_GetVersion")]
        public static extern int VcsGetVersion(int keyHandle, ushort nodeId, ref ushort hardwareVersion, ref ushort softwareVersion, ref ushort applicationNumber, ref ushort applicationVersion, ref uint errorCode);

        /// <summary>
        /// Both halt calls take only handle and node; the entry point alone tells which movement is
        /// meant.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_HaltPositionMovement")]
        public static extern int VcsHaltPositionMovement(int keyHandle, ushort nodeId, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_HaltVelocityMovement")]
        public static extern int VcsHaltVelocityMovement(int keyHandle, ushort nodeId, ref uint errorCode);

        /// <summary>
        /// Takes only the file name and two int flags, unlike VcsExportParameter, which also takes
        /// a binary file name, a user id and a comment.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_ImportParameter")]
        public static extern int VcsImportParameter(int keyHandle, ushort nodeId, string parameterFileName, int showDlg, int showMsg, ref uint errorCode);

        /// <summary>
        /// The running and triggered flags are ints that Status turns into bools by comparing them
        /// with 1.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_IsRecorderRunning")]
        public static extern int VcsIsRecorderRunning(int keyHandle, ushort nodeId, ref int running, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_IsRecorderTriggered")]
        public static extern int VcsIsRecorderTriggered(int keyHandle, ushort nodeId, ref int triggered, ref uint errorCode);

        /// <summary>
        /// absolute and immediately are ints, so managed bools must be converted before this call.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_MoveToPosition")]
        public static extern int VcsMoveToPosition(int keyHandle, ushort nodeId, int targetPosition, int absolute, int immediately, ref uint errorCode);

        /// <summary>
        /// targetVelocity is a signed int that ProfileVelocityMode.MoveWithVelocity forwards
        /// unchanged.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_MoveWithVelocity")]
        public static extern int VcsMoveWithVelocity(int keyHandle, ushort nodeId, int targetVelocity, ref uint errorCode);

        /// <summary>
        /// Takes no key handle; the four names select the connection to open.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_OpenDevice")]
        public static extern int VcsOpenDevice(string deviceName, string protocolStackName, string interfaceName, string portName, ref uint errorCode);

        /// <summary>
        /// Takes no names at all, unlike VcsOpenDevice.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_OpenDeviceDlg")]
        public static extern int VcsOpenDeviceDlg(ref uint errorCode);

        /// <summary>
        /// Opens under an existing device handle, naming only the device and the protocol stack.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_OpenSubDevice")]
        public static extern int VcsOpenSubDevice(int deviceHandle, string deviceName, string protocolStackName, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_OpenSubDeviceDlg")]
        public static extern int VcsOpenSubDeviceDlg(int deviceHandle, ref uint errorCode);

        /// <summary>
        /// CAN frames are addressed by cobId with no node id; data is a byte array of length bytes,
        /// and this read also takes a uint timeout.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_ReadCanFrame")]
        public static extern int VcsReadCanFrame(int keyHandle, ushort cobId, ushort length, byte[] data, uint timeout, ref uint errorCode);

        /// <summary>
        /// vectorSize is written by ref and is what Data.ReadChannelVectorSize hands back to its
        /// caller.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_ReadChannelVectorSize")]
        public static extern int VcsReadChannelVectorSize(int keyHandle, ushort nodeId, ref uint vectorSize, ref uint errorCode);

        /// <summary>
        /// counterIndex is a ushort chosen by the caller; VcsReadPositionMarkerCounter gives the
        /// count as a ushort.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_ReadPositionMarkerCapturedPosition")]
        public static extern int VcsReadPositionMarkerCapturedPosition(int keyHandle, ushort nodeId, ushort counterIndex, ref int capturedPosition, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_ReadPositionMarkerCounter")]
        public static extern int VcsReadPositionMarkerCounter(int keyHandle, ushort nodeId, ref ushort count, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_RequestCanFrame")]
        public static extern int VcsRequestCanFrame(int keyHandle, ushort cobId, ushort length, byte[] data, ref uint errorCode);

        /// <summary>
        /// Reset, restore and store take only handle and node id.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_ResetDevice")]
        public static extern int VcsResetDevice(int keyHandle, ushort nodeId, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_ResetPositionMarkerCounter")]
        public static extern int VcsResetPositionMarkerCounter(int keyHandle, ushort nodeId, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_Restore")]
        public static extern int VcsRestore(int keyHandle, ushort nodeId, ref uint errorCode);

        /// <summary>
        /// Request and send take the same arguments as the read, minus the timeout.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_SendCanFrame")]
        public static extern int VcsSendCanFrame(int keyHandle, ushort cobId, ushort length, byte[] data, ref uint errorCode);

        /// <summary>
        /// ECommandSpecifier values go out as declared, for example 129 for NcResetNode.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_SendNmtService")]
        public static extern int VcsSendNmtService(int keyHandle, ushort nodeId, ECommandSpecifier commandSpecifier, ref uint errorCode);

        /// <summary>
        /// Sets all digital outputs at once from one packed ushort, the same width
        /// VcsGetAllDigitalOutputs returns.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_SetAllDigitalOutputs")]
        public static extern int VcsSetAllDigitalOutputs(int keyHandle, ushort nodeId, ushort outputs, ref uint errorCode);

        /// <summary>
        /// An analog output can be set as a raw ushort, as a state tied to an output configuration,
        /// or as a signed int voltage.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_SetAnalogOutput")]
        public static extern int VcsSetAnalogOutput(int keyHandle, ushort nodeId, ushort outputNumber, ushort analogValue, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_SetAnalogOutputState")]
        public static extern int VcsSetAnalogOutputState(int keyHandle, ushort nodeId, EAnalogOutputConfiguration configuration, int stateValue, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_SetAnalogOutputVoltage")]
        public static extern int VcsSetAnalogOutputVoltage(int keyHandle, ushort nodeId, ushort outputNumber, int voltageValue, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_SetControllerGain")]
        public static extern int VcsSetControllerGain(int keyHandle, ushort nodeId, EController controller, EGain gain, ulong value, ref uint errorCode);

        /// <summary>
        /// The short setter pairs with VcsGetCurrentMust and the Ex setter with the int-based Ex
        /// getter.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_SetCurrentMust")]
        public static extern int VcsSetCurrentMust(int keyHandle, ushort nodeId, short currentMust, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_SetCurrentMustEx")]
        public static extern int VcsSetCurrentMustEx(int keyHandle, ushort nodeId, int currentMust, ref uint errorCode);

        /// <summary>
        /// Regulator gains are ushorts, unlike the ulong gain of VcsSetControllerGain.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_SetCurrentRegulatorGain")]
        public static extern int VcsSetCurrentRegulatorGain(int keyHandle, ushort nodeId, ushort p, ushort i, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_SetDcMotorParameter")]
        public static extern int VcsSetDcMotorParameter(int keyHandle, ushort nodeId, ushort nominalCurrent, ushort maxOutputCurrent, ushort thermalTimeConstant, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_SetDcMotorParameterEx")]
        public static extern int VcsSetDcMotorParameterEx(int keyHandle, ushort nodeId, uint nominalCurrent, uint maxOutputCurrent, ushort thermalTimeConstant, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_SetDisableState")]
        public static extern int VcsSetDisableState(int keyHandle, ushort nodeId, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_SetEcMotorParameter")]
        public static extern int VcsSetEcMotorParameter(int keyHandle, ushort nodeId, ushort nominalCurrent, ushort maxOutputCurrent, ushort thermalTimeConstant, byte numberOfPolePairs, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_SetEcMotorParameterEx")]
        public static extern int VcsSetEcMotorParameterEx(int keyHandle, ushort nodeId, uint nominalCurrent, uint maxOutputCurrent, ushort thermalTimeConstant, byte numberOfPolePairs, ref uint errorCode);

        /// <summary>
        /// The enable, disable and quick stop setters take no state argument; VcsSetState takes an
        /// EStates value instead.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_SetEnableState")]
        public static extern int VcsSetEnableState(int keyHandle, ushort nodeId, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_SetEncoderParameter")]
        public static extern int VcsSetEncoderParameter(int keyHandle, ushort nodeId, ushort counts, ESensorType positionSensorType, ref uint errorCode);

        /// <summary>
        /// Takes a device handle and the baud rate, the counterpart of VcsGetGatewaySettings.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_SetGatewaySettings")]
        public static extern int VcsSetGatewaySettings(int deviceHandle, uint baudrate, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_SetHallSensorParameter")]
        public static extern int VcsSetHallSensorParameter(int keyHandle, ushort nodeId, int invertedPolarity, ref uint errorCode);

        /// <summary>
        /// The arguments follow the same order as VcsGetHomingParameter, here by value.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_SetHomingParameter")]
        public static extern int VcsSetHomingParameter(int keyHandle, ushort nodeId, uint homingAcceleration, uint speedSwitch, uint speedIndex, int homeOffset, ushort currentThreshold, int homePosition, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_SetIncEncoderParameter")]
        public static extern int VcsSetIncEncoderParameter(int keyHandle, ushort nodeId, uint encoderResolution, int invertedPolarity, ref uint errorCode);

        /// <summary>
        /// Only the two warning limits can be set; the maximum buffer size is only read, through
        /// VcsGetIpmBufferParameter.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_SetIpmBufferParameter")]
        public static extern int VcsSetIpmBufferParameter(int keyHandle, ushort nodeId, ushort underflowWarningLimit, ushort overflowWarningLimit, ref uint errorCode);

        /// <summary>
        /// Master encoder and step direction parameters share one layout, here passed by value.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_SetMasterEncoderParameter")]
        public static extern int VcsSetMasterEncoderParameter(int keyHandle, ushort nodeId, ushort scalingNumerator, ushort scalingDenominator, byte polarity, uint maxVelocity, uint maxAcceleration, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_SetMaxAcceleration")]
        public static extern int VcsSetMaxAcceleration(int keyHandle, ushort nodeId, uint maxAcceleration, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_SetMaxFollowingError")]
        public static extern int VcsSetMaxFollowingError(int keyHandle, ushort nodeId, uint maxFollowingError, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_SetMaxProfileVelocity")]
        public static extern int VcsSetMaxProfileVelocity(int keyHandle, ushort nodeId, uint maxProfileVelocity, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_SetMotorParameter")]
        public static extern int VcsSetMotorParameter(int keyHandle, ushort nodeId, EMotorType motorType, ushort continuousCurrent, ushort peakCurrent, byte polePair, ushort thermalTimeConstant, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_SetMotorType")]
        public static extern int VcsSetMotorType(int keyHandle, ushort nodeId, EMotorType motorType, ref uint errorCode);

        /// <summary>
        /// Mirror of VcsGetObject: numberOfBytesToWrite bytes from data go out, and
        /// numberOfBytesWritten comes back by ref.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_SetObject")]
        public static extern int VcsSetObject(int keyHandle, ushort nodeId, ushort objectIndex, byte objectSubindex, byte[] data, uint numberOfBytesToWrite, ref uint numberOfBytesWritten, ref uint errorCode);

        /// <summary>
        /// Writes a single signed byte because EOperationMode is sbyte-backed, so -3 for
        /// OmdCurrentMode crosses as one byte.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_SetOperationMode")]
        public static extern int VcsSetOperationMode(int keyHandle, ushort nodeId, EOperationMode operationMode, ref uint errorCode);

        /// <summary>
        /// Takes the same six values VcsGetPositionCompareParameter returns, in the same order, by
        /// value.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_SetPositionCompareParameter")]
        public static extern int VcsSetPositionCompareParameter(int keyHandle, ushort nodeId, EPositionCompareOperationalMode operationalMode, EPositionCompareIntervalMode intervalMode, EPositionCompareDirectionDependency directionDependency, ushort intervalWidth, ushort intervalRepetitions, ushort pulseWidth, ref uint errorCode);

        /// <summary>
        /// The reference position is a signed int, separate from the values set by
        /// VcsSetPositionCompareParameter.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_SetPositionCompareReferencePosition")]
        public static extern int VcsSetPositionCompareReferencePosition(int keyHandle, ushort nodeId, int referencePosition, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_SetPositionMarkerParameter")]
        public static extern int VcsSetPositionMarkerParameter(int keyHandle, ushort nodeId, EPositionMarkerEdgeType positionMarkerEdgeType, EPositionMarkerMode positionMarkerMode, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_SetPositionMust")]
        public static extern int VcsSetPositionMust(int keyHandle, ushort nodeId, int positionMust, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_SetPositionProfile")]
        public static extern int VcsSetPositionProfile(int keyHandle, ushort nodeId, uint profileVelocity, uint profileAcceleration, uint profileDeceleration, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_SetPositionRegulatorFeedForward")]
        public static extern int VcsSetPositionRegulatorFeedForward(int keyHandle, ushort nodeId, ushort velocityFeedForward, ushort accelerationFeedForward, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_SetPositionRegulatorGain")]
        public static extern int VcsSetPositionRegulatorGain(int keyHandle, ushort nodeId, ushort p, ushort i, ushort d, ref uint errorCode);

        /// <summary>
        /// Sets the baud rate and timeout for the whole connection behind keyHandle, with no node
        /// id.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_SetProtocolStackSettings")]
        public static extern int VcsSetProtocolStackSettings(int keyHandle, uint baudrate, uint timeout, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_SetQuickStopState")]
        public static extern int VcsSetQuickStopState(int keyHandle, ushort nodeId, ref uint errorCode);

        /// <summary>
        /// The values Setup.SetRecorderParameter receives are forwarded here unchanged.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_SetRecorderParameter")]
        public static extern int VcsSetRecorderParameter(int keyHandle, ushort nodeId, ushort samplingPeriod, ushort numberOfPrecedingSamples, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_SetSensorType")]
        public static extern int VcsSetSensorType(int keyHandle, ushort nodeId, ESensorType sensorType, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_SetSsiAbsEncoderParameter")]
        public static extern int VcsSetSsiAbsEncoderParameter(int keyHandle, ushort nodeId, ushort dataRate, ushort numberOfMultiTurnDataBits, ushort numberOfSingleTurnDataBits, int invertedPolarity, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_SetSsiAbsEncoderParameterEx")]
        public static extern int VcsSetSsiAbsEncoderParameterEx(int keyHandle, ushort nodeId, ushort dataRate, ushort numberOfMultiTurnDataBits, ushort numberOfSingleTurnDataBits, ushort numberOfSpecialDataBits, int invertedPolarity, ushort timeout, ushort powerupTime, ref uint errorCode);

        /// <summary>
        /// EStates crosses as an int, so StEnabled goes out as 1.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_SetState")]
        public static extern int VcsSetState(int keyHandle, ushort nodeId, EStates state, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_SetStepDirectionParameter")]
        public static extern int VcsSetStepDirectionParameter(int keyHandle, ushort nodeId, ushort scalingNumerator, ushort scalingDenominator, byte polarity, uint maxVelocity, uint maxAcceleration, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_SetVelocityMust")]
        public static extern int VcsSetVelocityMust(int keyHandle, ushort nodeId, int velocityMust, ref uint errorCode);

        /// <summary>
        /// Profile acceleration and deceleration as uints, the pair
        /// ProfileVelocityMode.SetVelocityProfile forwards.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_SetVelocityProfile")]
        public static extern int VcsSetVelocityProfile(int keyHandle, ushort nodeId, uint profileAcceleration, uint profileDeceleration, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_SetVelocityRegulatorFeedForward")]
        public static extern int VcsSetVelocityRegulatorFeedForward(int keyHandle, ushort nodeId, ushort velocityFeedForward, ushort accelerationFeedForward, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_SetVelocityRegulatorGain")]
        public static extern int VcsSetVelocityRegulatorGain(int keyHandle, ushort nodeId, ushort p, ushort i, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_SetVelocityUnits")]
        public static extern int VcsSetVelocityUnits(int keyHandle, ushort nodeId, EVelocityDimension velDimension, EVelocityNotation velNotation, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_ShowChannelDataDlg")]
        public static extern int VcsShowChannelDataDlg(int keyHandle, ushort nodeId, ref uint errorCode);

        /// <summary>
        /// Starting and stopping the IPM trajectory take only handle and node, like starting and
        /// stopping the recorder.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_StartIpmTrajectory")]
        public static extern int VcsStartIpmTrajectory(int keyHandle, ushort nodeId, ref uint errorCode);

        /// <summary>
        /// Start, stop and forced trigger of the recorder take only handle and node, as Status
        /// calls them.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_StartRecorder")]
        public static extern int VcsStartRecorder(int keyHandle, ushort nodeId, ref uint errorCode);

        /// <summary>
        /// Stops homing with handle and node only; VcsGetHomingState reports the attained and error
        /// flags.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_StopHoming")]
        public static extern int VcsStopHoming(int keyHandle, ushort nodeId, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_StopIpmTrajectory")]
        public static extern int VcsStopIpmTrajectory(int keyHandle, ushort nodeId, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_StopRecorder")]
        public static extern int VcsStopRecorder(int keyHandle, ushort nodeId, ref uint errorCode);

        [DllImport(Lib, EntryPoint = "VCS_Store")]
        public static extern int VcsStore(int keyHandle, ushort nodeId, ref uint errorCode);

        /// <summary>
        /// timeout is an unsigned 32-bit value passed by value.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_WaitForHomingAttained")]
        public static extern int VcsWaitForHomingAttained(int keyHandle, ushort nodeId, uint timeout, ref uint errorCode);

        /// <summary>
        /// Same shape as VcsWaitForHomingAttained: handle, node id and a uint timeout.
        /// </summary>
        [DllImport(Lib, EntryPoint = "VCS_WaitForTargetReached")]
        public static extern int VcsWaitForTargetReached(int keyHandle, ushort nodeId, uint timeout, ref uint errorCode);
    }
}
