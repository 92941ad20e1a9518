namespace LorroFen
{
    public class SettingsLibManager
    {
        /// <summary>
        /// The kind of channel that a preset command acts on.
        /// </summary>
        public enum ChannelType { INPUT, OUTPUT };
    }
}
