/*
 * Plain data for one library entry: type, number, name, description and lock flag.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Logging;


namespace LorroFen
{
    public class SettingsLibItem
    {

        #region constructors
        // currently available settings library types
        public enum Types { SETTINGS_EQ, SETTINGS_DYNAMICS, SETTINGS_FX, SETTINGS_GEQ };

        public SettingsLibItem()
        {
        }
        #endregion constructors

        /// <summary>
        /// Type travels in XML as the Types member name.
        /// </summary>
        public Types Type { get; set; }
        public int Number { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool Locked { get; set; }
    }
}
