namespace EposCmd.Net
{
    /// <summary>
    /// Operation modes. The positive values are the CiA 402 modes of operation, the negative ones
    /// the device's own modes.
    /// </summary>
    public enum EOperationMode : sbyte
    {
        OmdProfilePositionMode = 1,
        OmdProfileVelocityMode = 3,
        OmdHomingMode = 6,
        OmdInterpolatedPositionMode = 7,
        OmdCyclicSynchronousPositionMode = 8,
        OmdCyclicSynchronousVelocityMode = 9,
        OmdCyclicSyncronicTorqueMode = 10,
        OmdPositionMode = -1,
        OmdVelocityMode = -2,
        OmdCurrentMode = -3,
        OmdMasterEncoderMode = -4,
        OmdStepDirectionMode = -5
    }

    /// <summary>
    /// Device states of the state machine.
    /// </summary>
    public enum EStates
    {
        StDisabled,
        StEnabled,
        StQuickStop,
        StFault
    }

    /// <summary>
    /// Motor types.
    /// </summary>
    public enum EMotorType
    {
        MtDcMotor,
        MtEcMotor
    }

    /// <summary>
    /// Position sensor types.
    /// </summary>
    public enum ESensorType
    {
        SnIncrementalEncoder,
        SnHallSensors,
        SnSsiAbsEncoder
    }

    /// <summary>
    /// Homing methods, with their CiA 402 values.
    /// </summary>
    public enum EHomingMethod
    {
        HmNegativeLimitSwitch = 17,
        HmPositiveLimitSwitch = 18,
        HmActualPosition = 35
    }

    /// <summary>
    /// Whether a search for communication settings shows a dialog.
    /// </summary>
    public enum EDialogMode
    {
        DmShowDialog,
        DmNoDialog
    }

    /// <summary>
    /// NMT command specifiers, with their CiA 301 values.
    /// </summary>
    public enum ECommandSpecifier
    {
        NcStartRemoteNode = 1,
        NcStopRemoteNode = 2,
        NcEnterPreOperational = 128,
        NcResetNode = 129,
        NcResetCommunication = 130
    }

    /// <summary>
    /// Data recorder trigger types.
    /// </summary>
    public enum EDataRecorderTriggerType
    {
        DrMovementStartTrigger,
        DrErrorTrigger,
        DrDigitalInputTrigger,
        DrMovementEndTrigger
    }

    /// <summary>
    /// Functions of a digital input.
    /// </summary>
    public enum EDigitalInputConfiguration
    {
        DicNegativeLimitSwitch,
        DicPositiveLimitSwitch,
        DicHomeSwitch,
        DicPositionMarker,
        DicGeneralPurpose
    }

    /// <summary>
    /// Functions of a digital output.
    /// </summary>
    public enum EDigitalOutputConfiguration
    {
        DocReadyFault,
        DocPositionCompare,
        DocGeneralPurpose
    }

    /// <summary>
    /// Functions of an analog input.
    /// </summary>
    public enum EAnalogInputConfiguration
    {
        AicPositionSetpoint,
        AicVelocitySetpoint,
        AicCurrentSetpoint,
        AicGeneralPurpose
    }

    /// <summary>
    /// Functions of an analog output.
    /// </summary>
    public enum EAnalogOutputConfiguration
    {
        AocGeneralPurpose,
        AocCurrentMonitor,
        AocVelocityMonitor
    }

    /// <summary>
    /// Position compare: one position or a sequence of positions.
    /// </summary>
    public enum EPositionCompareOperationalMode
    {
        PcoSinglePosition,
        PcoPositionSequence
    }

    /// <summary>
    /// Position compare: on which side of the reference position the interval lies.
    /// </summary>
    public enum EPositionCompareIntervalMode
    {
        PciNegative,
        PciPositive,
        PciPositiveAndNegative
    }

    /// <summary>
    /// Position compare: in which direction of motion it fires.
    /// </summary>
    public enum EPositionCompareDirectionDependency
    {
        PcdNegative,
        PcdPositive,
        PcdBoth
    }

    /// <summary>
    /// Position marker: the input edge that captures the position.
    /// </summary>
    public enum EPositionMarkerEdgeType
    {
        PetBoth,
        PetRising,
        PetFalling
    }

    /// <summary>
    /// Position marker: how many positions are captured.
    /// </summary>
    public enum EPositionMarkerMode
    {
        PmmContinuous,
        PmmSingle,
        PmmMultiple
    }

    /// <summary>
    /// Velocity unit dimension.
    /// </summary>
    public enum EVelocityDimension
    {
        VdRpm,
        VdRps
    }

    /// <summary>
    /// Velocity unit notation (decimal prefix).
    /// </summary>
    public enum EVelocityNotation
    {
        VnStandard,
        VnDeci,
        VnCenti,
        VnMilli
    }

    /// <summary>
    /// Controllers whose gains VcsSetControllerGain addresses.
    /// </summary>
    public enum EController
    {
        EcCurrentController,
        EcVelocityController,
        EcPositionController
    }

    /// <summary>
    /// Gains of a controller.
    /// </summary>
    public enum EGain
    {
        EgPGain,
        EgIGain,
        EgDGain,
        EgVelocityFeedForward,
        EgAccelerationFeedForward
    }
}
