using System;
using System.Diagnostics;

namespace LorroFen
{
    /// <summary>
    /// Encapaulate the status of a filter. This is optional data that will be written as part of a cue structure
    /// </summary>
    public class CueFilterSelection
    {
        /// <summary>
        /// Type identifier for a filter, used as a look up to the filter chain at the time that the cue is recalled.
        /// </summary>
        public UInt64 Type { get; set; }

        /// <summary>
        /// Saved status of this filter type
        /// </summary>
        public byte[] Selection { get; set; }

        #region Constructors

        /// <summary>
        /// Optional constructor taking enough information to fill in all attributes
        /// </summary>
        /// <param name="type">Filter type</param>
        /// <param name="selection">Current status of filter type</param>
        public CueFilterSelection(ulong type, byte[] selection)
        {
            // Copies the bytes one by one so that later changes to the caller's array do not reach
            // this selection; a null array throws.
            Selection = new byte[selection.Length];
            for (int i = 0; i < selection.Length; i++)
                Selection[i] = selection[i];

            Type = type;
        }

        /// <summary>
        /// Parameterless constructor.
        /// Set the NumberOfChannels to the required permitted value before constructing this object
        /// </summary>
        /// <param name="numChannels"></param>
        public CueFilterSelection(int numChannels = -1)
        {
            // Any negative argument falls back to the shared channel count, and a zero argument
            // gives an empty Selection array.
            if (numChannels < 0)        // optiobally override the number of channels, normally set to standar galritra value
                numChannels = CueDescriptor.NumberOfChannels;

            // Insist on setting the number of channel availbale
            Debug.Assert(CueDescriptor.NumberOfChannels != -1, "NumberOfChannels must be set before parameterless construction of a CueFilterSelection Object ");

            // The assertion checks the static value even when a count was passed in, and it runs
            // only in Debug builds.
            Selection = new byte[numChannels];
            Type = 0;
        }
        #endregion
    }
}
