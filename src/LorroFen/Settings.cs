using System.ComponentModel;
using System.Configuration;

namespace LorroFen
{
    // The hand-written half of the Settings class, for its events.
    public sealed partial class Settings
    {
        public Settings()
        {
            this.SettingsSaving += this.SettingsSavingEventHandler;
        }

        /// <summary>
        /// Some settings providers write only the user-scoped settings that were set in this
        /// process, and write the rest empty. Setting each one to its own value makes Save write
        /// them all.
        /// </summary>
        private void SettingsSavingEventHandler(object sender, CancelEventArgs e)
        {
            foreach (SettingsProperty property in this.Properties)
            {
                if (property.Attributes[typeof(UserScopedSettingAttribute)] != null)
                    this[property.Name] = this[property.Name];
            }
        }
    }
}
