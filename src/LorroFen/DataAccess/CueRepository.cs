// ReSharper disable once CheckNamespace
namespace LorroFen.DataAccess
{
    public class CueRepository
    {
        /// <summary>
        /// Gets or sets the number of channels that a cue's auto-fade array covers.
        /// </summary>
        public static int NoOfChannels { get; set; }
    }
}
