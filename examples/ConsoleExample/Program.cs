/*
 * Runs four library features in turn and prints what each gives: the XML of a default cue, the
 * layers listed after one is saved, the directory listing of an EQ settings library with two
 * entries, and the text of a channel file after one value is changed. Only the last step reads
 * from disk, and it finds the file in the folder that ModifyEtype returned.
 */
using System;
using System.IO;
using System.Runtime.Caching;
using Galritra.Data;
using LorroFen;
using SharedResources;

namespace ConsoleExample
{
    /// <summary>
    /// Shows the library in use, the way the console program calls it.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            Console.WriteLine("Default cue:");
            Console.WriteLine(new CueDescriptor(true).GetCueDescriptorAsXml());

            LayerLibrary layers = new LayerLibrary();
            layers.SaveLayer(new LayerLibItem { Name = "Drums", Type = LayerLibItem.LayerType.Main });
            Console.WriteLine("Layers:");
            foreach (LayerLibItem layer in layers.FindCurrentLayers())
                Console.WriteLine("  {0} (number {1}, {2}) in {3}", layer.Name, layer.Number, layer.Type, layer.FileName);

            SettingsLibDirectory eqLibrary = new SettingsLibDirectory(SettingsLibItem.Types.SETTINGS_EQ, "EQ");
            eqLibrary.AddEntry("Vocal", "Presence lift");
            eqLibrary.AddEntry("Kick", "Low end");
            Console.WriteLine("EQ library listing:");
            Console.WriteLine(eqLibrary.CreateDirectoryListing());

            // The cache holds each channel document under the cue location followed by the channel
            // name. CurrentCueLocation and EtypeLoadFlag are set here so they apply before the
            // first ModifyEtype call.
            EtypeDataCreator channels = new EtypeDataCreator(new MemoryCache("Channels"))
            {
                CurrentCueLocation = "Cue1",
                EtypeLoadFlag = true
            };
            string folder = channels.ModifyEtype("Ch1", null, "InputGain", "UserChannelName", "Lead", StaticCueData.ChannelType.Input);
            channels.SaveEtype("Ch1");
            Console.WriteLine("Channel file:");
            // This read comes after SaveEtype, which is the call that writes the changed value
            // into this file.
            Console.WriteLine(File.ReadAllText(Path.Combine(folder, EcoProp.CueFileNmePrefix + "Ch1.xml")));
        }
    }
}
