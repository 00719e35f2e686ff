using System;

namespace EposCmd.Net
{
    /// <summary>
    /// ErrorHandling implementaion.
    /// </summary>
    public class ErrorHandling : IDisposable
    {
        #region Fields
        /// <summary>
        /// Error code.
        /// </summary>
        protected uint ErrorCode;
        /// <summary>
        /// Determines if object is disposed.
        /// </summary>
        protected bool IsDisposed;
        #endregion
        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        protected ErrorHandling()
        {
            // Zero means no error recorded; DeviceException uses 0 for errors without a driver
            // code as well.
            ErrorCode = 0;
        }
        #endregion
        #region Properties
        /// <summary>
        /// Gets or sets the last error of an operation.
        /// </summary>
        public uint LastError
        {
            get { return ErrorCode; }
            set { ErrorCode = value; }
        }
        #endregion
        #region Method implementation
        /// <summary>
        /// Destructor.
        /// </summary>
        /// <param name="isDisposeByUser">Determines if object is disposed by user.</param>
        protected virtual void Dispose(bool isDisposeByUser)
        {
            // Unregister the object from the finalization waiting table to so so that it will not invoke its finalization code.
            GC.SuppressFinalize(this);
            // Marks the object so a repeated public Dispose() throws instead of running twice.
            IsDisposed = true;
        }
        /// <summary>
        /// Disposes the object. (from <see cref="IDisposable"/>)
        /// </summary>
        public void Dispose()
        {
            // A second Dispose throws ObjectDisposedException, which differs from the usual
            // IDisposable expectation that repeated calls are harmless.
            if (IsDisposed)
            {
                throw new ObjectDisposedException(ToString());
            }
            Dispose(true);
        }
        #endregion
    }

    /// <summary>
    /// An exception thrown from the DRAVOVAN DeviceCommandSet to .Net
    /// </summary>
    [Serializable()]
    public class DeviceException : System.Exception
    {
        /// <summary>
        /// Kept separate from the message so callers can branch on the driver code; 0 when the
        /// exception did not come from a driver error.
        /// </summary>
        private readonly uint _errorCode;

        /// <summary>
        /// Error message returned by an exception
        /// </summary>
        public string ErrorMessage => Message;

        /// <summary>
        /// Error code of the exception
        /// </summary>
        public uint ErrorCode => _errorCode;

        /// <summary>
        /// Exception containing the device error code.
        /// </summary>
        /// <param name="errorMessage">The device error message.</param>
        public DeviceException(string errorMessage)
            : base(errorMessage)
        {
            _errorCode = 0;
        }

        /// <summary>
        /// Exception containing the device error code.
        /// </summary>
        /// <param name="errorCode">The device error code.</param>
        public DeviceException(uint errorCode)
            : base("undefined error")
        {
            // The message is fixed, so the code is the only information about the failure.
            _errorCode = errorCode;
        }

        /// <summary>
        /// Exception containing the device error code and device error message
        /// </summary>
        /// <param name="errorMessage">The device error message</param>
        /// <param name="errorCode">The device error code</param>
        public DeviceException(string errorMessage, uint errorCode)
            : base(errorMessage)
        {
            _errorCode = errorCode;
        }

        /// <summary>
        /// Exception containing the device error code and wrapping a lower level exception.
        /// </summary>
        /// <param name="errorMessage">The device error message.</param>
        /// <param name="innerEx">The lower level exception</param>
        public DeviceException(string errorMessage, Exception innerEx)
            : base(errorMessage, innerEx)
        {
            _errorCode = 0;
        }

        /// <summary>
        /// Exception containing the device error code and wrapping a lower level exception.
        /// </summary>
        /// <param name="errorMessage">The device error message</param>
        /// <param name="errorCode">The device error code</param>
        /// <param name="innerEx">The lower level exception</param>
        public DeviceException(string errorMessage, uint errorCode, Exception innerEx)
            : base(errorMessage, innerEx)
        {
            _errorCode = errorCode;
        }
    }
}
