namespace SharedResources
{
    /// <summary>
    /// Enumerations shared by the cue and channel data.
    /// </summary>
    public static class StaticCueData
    {
        /// <summary>
        /// The kinds of channel that have a settings file of their own.
        /// </summary>
        public enum ChannelType
        {
            Input,
            Output,
            AudioDevice,
            VcaGroupController,
            MuteGroupController,
            DelayGroupController,
            VcaGroup,
            DelayGroup,
            MuteGroup,
            SingleFxUnit,
            SingleFxReverb,
            SingleFxModulation,
            SingleFxDelay,
            AudioRack,
            AesSettings
        }

        public enum CueStatus
        {
            Active
        }
    }
}
