/*
 * Checks EcoProp's settings. The tests cover whether Save persists a change across
 * Settings.Default.Reload with the defaults intact, whether the replay scope is kept as a hex
 * string, whether setting ShowActiveName raises its event, and how SanityCheck treats an empty
 * show and a consistent one.
 */
using System;
using LorroFen;
using Xunit;

namespace DataLibrary.Tests
{
    public class EcoPropTests : DiskTest
    {
        [Fact]
        public void Save_KeepsAChangedSettingAndTheDefaults_AcrossReload()
        {
            // Saved settings outlive the test, so the old show name is kept here and saved again
            // in finally.
            string saved = EcoProp.ShowActiveName;
            try
            {
                EcoProp.ShowActiveName = "Show1";
                EcoProp.Save();
                // Reload drops in-memory values and reads what Save wrote, so the asserts see only
                // persisted data.
                Settings.Default.Reload();

                Assert.Equal("Show1", EcoProp.ShowActiveName);
                Assert.Equal(new[] { "0", "NewCue", "SettingsLibrary" },
                    new[] { EcoProp.DefaultAutofadeUpTime, EcoProp.DefaultCueName, EcoProp.SettingsLIbraryFolder });
            }
            finally
            {
                EcoProp.ShowActiveName = saved;
                EcoProp.Save();
            }
        }

        [Fact]
        public void DefaultCueReplayScope_IsKeptAsHex()
        {
            EcoProp.DefaultCueReplayScope = 0xab;

            // 0xab is stored in Settings as the text "0xab" and read back as the number.
            Assert.Equal("0xab", Settings.Default.DefaultCueReplayScope);
            Assert.Equal(0xabu, EcoProp.DefaultCueReplayScope);
        }

        [Fact]
        public void ShowActiveName_RaisesTheShowNameEvent_WithTheNewName()
        {
            string seen = null;
            // The handler reads the property, not the event args, which shows the new name is
            // already set when the event fires.
            EventHandler handler = (sender, e) => seen = EcoProp.ShowActiveName;
            EcoProp.RaiseCurrentShowNameEvent += handler;
            try
            {
                EcoProp.ShowActiveName = "Matinee";
            }
            finally
            {
                EcoProp.RaiseCurrentShowNameEvent -= handler;
            }
            Assert.Equal("Matinee", seen);
        }

        [Fact]
        public void SanityCheck_FaultsAnEmptyShow_AndPassesAConsistentOne()
        {
            EcoProp.ProjectActiveLocation = "Projects/P1";
            EcoProp.ShowSelectedName = "Other";
            // With no active project name or show, SanityCheck returns true for a fault and
            // empties the project location, the project name and the selected show name.
            Assert.True(EcoProp.SanityCheck());
            Assert.Equal(new[] { "", "", "" }, new[] { EcoProp.ProjectActiveLocation, EcoProp.ProjectActiveName, EcoProp.ShowSelectedName });

            EcoProp.ProjectActiveName = "P1";
            EcoProp.ShowActiveName = "S1";
            EcoProp.ProjectActiveLocation = "Projects/P1";
            EcoProp.ShowActiveLocation = "Projects/P1/S1";
            EcoProp.CurrentCueLocation = "Projects/P1/S1/Settings_1";
            EcoProp.ShowSelectedName = "Other";
            // When the project, show and cue locations agree, it returns false and keeps the
            // active names. The selected show name still comes back empty.
            Assert.False(EcoProp.SanityCheck());
            Assert.Equal(new[] { "P1", "S1", "" }, new[] { EcoProp.ProjectActiveName, EcoProp.ShowActiveName, EcoProp.ShowSelectedName });
        }
    }
}
