using EposCmd.Net;

namespace EposCmd.Net.Vcs.Helper.Configuration
{
    /// <summary>
    /// Whole-device operations: parameter files, raw object dictionary access, and storing or
    /// restoring the parameter set. Failures come back as false, not as exceptions.
    /// </summary>
    class GeneralConfiguration : ErrorHandling
    {
        /// <summary>
        ///   Reads the configuration data from a configuration file on the PC and writes the data into the device.  <para />
        /// </summary>
        /// <param name="keyHandle">handle number of used EPOS</param>
        /// <param name="nodeId">Node-ID of the addressed EPOS (only for "EPOS P")</param>
        /// <param name="parameterFileName">destination of file (E.g. "C:\example.epc")</param>
        /// <param name="showDlg">if this parameter is equal true, a dialog is shown, which allows to abort the configuration</param>
        /// <param name="showMsg">if this parameter is equal true, a message box is shown</param>
        /// <returns>Success (true) or error (false)</returns>
        public bool VcsImportParameter(int keyHandle, ushort nodeId, string parameterFileName, bool showDlg,
            bool showMsg)
        {
            // The wrapper takes ints for the flags, so true becomes 1 and false becomes 0.
            return VcsWrapper.Device.VcsImportParameter(keyHandle, nodeId, parameterFileName, showDlg ? 1 : 0,
                showMsg ? 1 : 0, ref ErrorCode) != 0;
        }

        /// <summary>
        ///   Reads the parameter values from the EPOS and writes them into a configuration file on the PC.  <para />
        /// </summary>
        /// <param name="keyHandle">handle number of used EPOS</param>
        /// <param name="nodeId">Node-ID of the addressed EPOS (only for "EPOS P")</param>
        /// <param name="parameterFileName">destination of file (E.g. "C:\example.epc")</param>
        /// <param name="binaryFile">destination of binary file</param>
        /// <param name="userId">user identification (valid to 15 characters)</param>
        /// <param name="comment">user comment (valid up to 254 characters)</param>
        /// <param name="showDlg">if this parameter is equal true, a dialog is shown, which allows to abort the configuration</param>
        /// <param name="showMsg">if this parameter is equal true, a message box is shown</param>
        /// <param name="errorCode">error code, which identifies the error (e.g. if the return code is equal 0)</param>
        /// <returns>Success (true) or error (false)</returns>
        public bool VcsExportParameter(int keyHandle, ushort nodeId, string parameterFileName, string binaryFile,
            string userId, string comment, int showDlg, int showMsg, ref uint errorCode)
        {
            // Unlike the other methods here, this one writes the device error code to the caller's
            // errorCode argument and leaves ErrorCode untouched. showDlg and showMsg are already
            // ints and pass through unchanged, so any nonzero value is forwarded as it is.
            return VcsWrapper.Device.VcsExportParameter(keyHandle, nodeId, parameterFileName, binaryFile, userId,
                comment, showDlg, showMsg, ref errorCode) != 0;
        }

        /// <summary>
        ///   Writes a byte stream into the object dictionary. The data are sent as byte-stream and will be castet inside
        ///   the EPOS into the reqested format (length).
        /// </summary>
        /// <param name="keyHandle">handle number of used EPOS</param>
        /// <param name="nodeId">Node-ID of the addressed EPOS</param>
        /// <param name="objectIndex">index of addressed object</param>
        /// <param name="objectSubindex">subindex of addressed object</param>
        /// <param name="data">data which should be written</param>
        /// <param name="numberOfBytesToWrite">number of bytes to write</param>
        /// <param name="numberOfBytesWritten">number of written bytes</param>
        /// <returns>Success (true) or error (false)</returns>
        public bool VcsSetObject(int keyHandle, ushort nodeId, ushort objectIndex, byte objectSubindex, byte[] data,
            uint numberOfBytesToWrite, ref uint numberOfBytesWritten)
        {
            // data and numberOfBytesToWrite are passed through unchecked, so the caller keeps the
            // count within data.Length. numberOfBytesWritten is filled by the device call.
            return VcsWrapper.Device.VcsSetObject(keyHandle, nodeId, objectIndex, objectSubindex, data,
                numberOfBytesToWrite,
                ref numberOfBytesWritten, ref ErrorCode) != 0;
        }

        /// <summary>
        ///   Reads a byte stream from the object dictionary. This command is used to read out data, which cann't be read out with
        ///   other commands.
        /// </summary>
        /// <param name="keyHandle">handle number of used EPOS</param>
        /// <param name="nodeId">Node-ID of the addressed EPOS</param>
        /// <param name="objectIndex">index of addressed object</param>
        /// <param name="objectSubindex">subindex of addressed object</param>
        /// <param name="data">read data</param>
        /// <param name="numberOfBytesToRead">number of bytes to read</param>
        /// <param name="numberOfBytesRead">number of read bytes</param>
        /// <returns>Success (true) or error (false)</returns>
        public bool VcsGetObject(int keyHandle, ushort nodeId, ushort objectIndex, byte objectSubindex, byte[] data,
            uint numberOfBytesToRead, ref uint numberOfBytesRead)
        {
            // The caller allocates data with room for numberOfBytesToRead bytes. Only the first
            // numberOfBytesRead bytes hold what the device returned.
            return VcsWrapper.Device.VcsGetObject(keyHandle, nodeId, objectIndex, objectSubindex, data,
                numberOfBytesToRead, ref numberOfBytesRead, ref ErrorCode) != 0;
        }

        /// <summary>
        ///   This functions resets all user variables in controller.  <para />
        ///   Restoring of complete parameter set is executed. All parameter values, which have been modified via serial link are
        ///   lost.
        /// </summary>
        /// <param name="keyHandle">handle number of used EPOS</param>
        /// <param name="nodeId">Node-ID of the addressed EPOS (only for "EPOS P")</param>
        /// <returns>Success (true) or error (false)</returns>
        public bool VcsRestore(int keyHandle, ushort nodeId)
        {
            // Returns false rather than throwing if the restore fails. ErrorCode holds the reason.
            return VcsWrapper.Device.VcsRestore(keyHandle, nodeId, ref ErrorCode) != 0;
        }

        /// <summary>
        ///   This functions stores all user variables in controller.  <para />
        ///   Once the parameters are stored with this function, they are restored after the next power supply. <para />
        ///   If a parameter is changed by command, it is necessary to store it via command VCS_Store to make it permanent. Note
        ///   that the parameter storage is an safe action and the flash memory can be written only 10.000 times.
        /// </summary>
        /// <param name="keyHandle">handle number of used EPOS</param>
        /// <param name="nodeId">Node-ID of the addressed EPOS (only for "EPOS P")</param>
        /// <returns>Success (true) or error (false)</returns>
        public bool VcsStore(int keyHandle, ushort nodeId)
        {
            // The summary above limits flash writes to about 10,000 cycles, so call this once
            // after a group of changes rather than after every setting.
            return VcsWrapper.Device.VcsStore(keyHandle, nodeId, ref ErrorCode) != 0;
        }
    }
}
