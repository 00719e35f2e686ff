/*
 * Selects a node's position sensor type and writes or reads the parameters of incremental
 * encoders, Hall sensors and SSI absolute encoders through VcsWrapper.Device. Setters and getters
 * come in matching pairs with the same argument order, and the getters return their values through
 * ref arguments. The Ex pair adds special data bits, a timeout and a power-up time to the plain
 * SSI pair. Every method maps a nonzero native result to true and leaves the device error in the
 * inherited ErrorCode, which each call on this instance overwrites.
 */
namespace EposCmd.Net.Vcs.Helper.Configuration
{
    internal class Sensor : ErrorHandling
    {
        #region Methods

        #region Write-Methods

        public bool VcsSetSensorType(int keyHandle, ushort nodeId, ESensorType sensorType)
        {
            return VcsWrapper.Device.VcsSetSensorType(keyHandle, nodeId, sensorType, ref ErrorCode) != 0;
        }
        /// <summary>
        /// invertedPolarity is an int rather than a bool and is handed to the device unchanged, so
        /// whatever value the caller passes arrives as given.
        /// </summary>
        public bool VcsSetIncEncoderParameter(int keyHandle, ushort nodeId, uint encoderResolution, int invertedPolarity)
        {
            return VcsWrapper.Device.VcsSetIncEncoderParameter(keyHandle, nodeId, encoderResolution, invertedPolarity, ref ErrorCode) != 0;
        }
        public bool VcsSetHallSensorParameter(int keyHandle, ushort nodeId, int invertedPolarity)
        {
            return VcsWrapper.Device.VcsSetHallSensorParameter(keyHandle, nodeId, invertedPolarity, ref ErrorCode) != 0;
        }
        /// <summary>
        /// The multi-turn and single-turn bit counts are forwarded unchanged and are not checked
        /// against each other here.
        /// </summary>
        public bool VcsSetSsiAbsEncoderParameter(int keyHandle, ushort nodeId, ushort dataRate, ushort numberOfMultiTurnDataBits, ushort numberOfSingleTurnDataBits, int invertedPolarity)
        {
            return VcsWrapper.Device.VcsSetSsiAbsEncoderParameter(keyHandle, nodeId, dataRate, numberOfMultiTurnDataBits, numberOfSingleTurnDataBits, invertedPolarity, ref ErrorCode) != 0;
        }

        /// <summary>
        /// The argument order matters. The special data bit count sits between the single-turn
        /// count and invertedPolarity, and timeout comes before powerupTime. Both of those last two
        /// are ushort, so swapping them still compiles.
        /// </summary>
        public bool VcsSetSsiAbsEncoderParameterEx(int keyHandle, ushort nodeId, ushort dataRate, ushort numberOfMultiTurnDataBits, ushort numberOfSingleTurnDataBits, ushort numberOfSpecialDataBits, int invertedPolarity, ushort timeout, ushort powerupTime)
        {
            return VcsWrapper.Device.VcsSetSsiAbsEncoderParameterEx(keyHandle, nodeId, dataRate, numberOfMultiTurnDataBits, numberOfSingleTurnDataBits, numberOfSpecialDataBits, invertedPolarity, timeout, powerupTime, ref ErrorCode) != 0;
        }

        #endregion

        #region Read-Methods

        public bool VcsGetSensorType(int keyHandle, ushort nodeId, ref ESensorType sensorType)
        {
            return VcsWrapper.Device.VcsGetSensorType(keyHandle, nodeId, ref sensorType, ref ErrorCode) != 0;
        }
        public bool VcsGetIncEncoderParameter(int keyHandle, ushort nodeId, ref uint encoderResolution, ref int invertedPolarity)
        {
            return VcsWrapper.Device.VcsGetIncEncoderParameter(keyHandle, nodeId, ref encoderResolution, ref invertedPolarity, ref ErrorCode) != 0;
        }
        public bool VcsGetHallSensorParameter(int keyHandle, ushort nodeId, ref int invertedPolarity)
        {
            return VcsWrapper.Device.VcsGetHallSensorParameter(keyHandle, nodeId, ref invertedPolarity, ref ErrorCode) != 0;
        }
        public bool VcsGetSsiAbsEncoderParameter(int keyHandle, ushort nodeId, ref ushort dataRate, ref ushort numberOfMultiTurnDataBits, ref ushort numberOfSingleTurnDataBits, ref int invertedPolarity)
        {
            return VcsWrapper.Device.VcsGetSsiAbsEncoderParameter(keyHandle, nodeId, ref dataRate, ref numberOfMultiTurnDataBits, ref numberOfSingleTurnDataBits, ref invertedPolarity, ref ErrorCode) != 0;
        }

        /// <summary>
        /// Fills all seven ref arguments from the device in the same order the Ex setter takes
        /// them, so a read-modify-write can pass them straight back.
        /// </summary>
        public bool VcsGetSsiAbsEncoderParameterEx(int keyHandle, ushort nodeId, ref ushort dataRate, ref ushort numberOfMultiTurnDataBits, ref ushort numberOfSingleTurnDataBits, ref ushort numberOfSpecialDataBits, ref int invertedPolarity, ref ushort timeout, ref ushort powerupTime)
        {
            return VcsWrapper.Device.VcsGetSsiAbsEncoderParameterEx(keyHandle, nodeId, ref dataRate, ref numberOfMultiTurnDataBits, ref numberOfSingleTurnDataBits, ref numberOfSpecialDataBits, ref invertedPolarity, ref timeout, ref powerupTime, ref ErrorCode) != 0;
        }
        #endregion

        #endregion

    }
}
