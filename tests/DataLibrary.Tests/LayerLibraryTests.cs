/*
 * Tests LayerLibrary, which keeps each layer as an XML file in the GalritraLayers folder.
 * Constructing a library writes the default layer as UserLayer_0.xml, and its type depends on a
 * console type value under the current user's registry. Saved layers take the number after the
 * highest one in use. The tests read the files directly to check numbering, deletion by name,
 * rewriting on update, active flags, loading as an import, and renumbering of a layer left at
 * zero.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using LorroFen;
using Microsoft.Win32;
using SharedResources;
using Xunit;

namespace DataLibrary.Tests
{
    public class LayerLibraryTests : DiskTest
    {
        private static readonly string LayerFolder = Path.Combine(DataFolder, "GalritraLayers");

        private static string LayerFile(string name)
        {
            return Path.Combine(LayerFolder, name);
        }

        private static XElement ReadLayer(string name)
        {
            return XElement.Load(LayerFile(name));
        }

        [Fact]
        public void NewLibrary_WritesTheDefaultLayer_AndSavedLayersAreListed()
        {
            LayerLibrary library = new LayerLibrary();
            // Constructing the library is enough to write the default layer file.
            Assert.Equal(LayerLibrary.STR_DefaultLayer, ReadLayer("UserLayer_0.xml").Attribute("Name").Value);

            library.SaveLayer(new LayerLibItem { Name = "Drums", Colour = 2 });
            // The first saved layer gets number 1, written with two digits in the file name.
            Assert.True(File.Exists(LayerFile("UserLayer_01.xml")));

            LayerLibItem[] layers = library.FindCurrentLayers().OrderBy(layer => layer.Number).ToArray();
            Assert.Equal(new[] { LayerLibrary.STR_DefaultLayer, "Drums" }, layers.Select(layer => layer.Name));
            // The default layer starts active and a saved layer starts inactive.
            Assert.Equal(new[] { true, false }, layers.Select(layer => layer.Active));
            Assert.Equal(2, layers[1].Colour);
            Assert.Equal(LayerLibItem.LayerType.Control, layers[0].Type);
        }

        [Fact]
        public void DefaultLayer_IsControl_OrMainWhenTheRegistryNamesTheSinglePcConsole()
        {
            new LayerLibrary();
            // With no console type in the registry, the default layer is Control, stored as Type
            // "1". The single-PC console type makes it Main, stored as "0".
            Assert.Equal("1", ReadLayer("UserLayer_0.xml").Attribute("Type").Value);
            try
            {
                Registry.CurrentUser.CreateSubKey(CDC_Globals.CDC_Strings.STR_CDC_InfoKey)
                    .SetValue(CDC_Globals.CDC_Strings.STR_CDC_ConsoleType, "CDC5-16 Single PC");
                new LayerLibrary();
                Assert.Equal("0", ReadLayer("UserLayer_0.xml").Attribute("Type").Value);
            }
            finally
            {
                // The key is removed even when an assert fails, so later tests see no console
                // type. Passing false keeps a missing key from throwing.
                Registry.CurrentUser.DeleteSubKeyTree(CDC_Globals.CDC_Strings.STR_CDC_InfoKey, false);
            }
        }

        [Fact]
        public void SaveLayer_NumbersAfterTheHighest_AndDeleteLayerFindsOnlyKnownNames()
        {
            LayerLibrary library = new LayerLibrary();
            foreach (string name in new[] { "One", "Two", "Three" })
                library.SaveLayer(new LayerLibItem { Name = name });

            Assert.True(library.DeleteLayer("Two"));
            Assert.False(library.DeleteLayer("Unknown"));
            library.SaveLayer(new LayerLibItem { Name = "Four" });

            // After Two (number 2) is deleted, Four takes 4, one past the highest (3), and does
            // not fill the gap.
            Assert.Equal(new[] { "UserLayer_0.xml", "UserLayer_01.xml", "UserLayer_03.xml", "UserLayer_04.xml" },
                Directory.GetFiles(LayerFolder).Select(Path.GetFileName).OrderBy(file => file));
            // The Number attribute holds 4 without the leading zero that the file name has.
            Assert.Equal("4", ReadLayer("UserLayer_04.xml").Attribute("Number").Value);
        }

        [Fact]
        public void UpdateLayer_RewritesOnlyALayerThatWasLoaded()
        {
            LayerLibrary library = new LayerLibrary();
            library.SaveLayer(new LayerLibItem { Name = "Keys", Colour = 1 });

            library.UpdateLayer(new LayerLibItem { Name = "Keys", Colour = 5, FileName = LayerFile("UserLayer_01.xml") });
            // A layer built by the caller is not written, even with the right FileName. A layer
            // returned by FindCurrentLayers is written.
            Assert.Equal("1", ReadLayer("UserLayer_01.xml").Attribute("Colour").Value);

            LayerLibItem keys = library.FindCurrentLayers().Single(layer => layer.Name == "Keys");
            keys.Colour = 7;
            keys.LayeritemList[0].Name = "Piano";
            library.UpdateLayer(keys);
            XElement written = ReadLayer("UserLayer_01.xml");
            Assert.Equal("7", written.Attribute("Colour").Value);
            // A change to an entry of LayeritemList reaches the Name of the item0 element.
            Assert.Equal("Piano", written.Element("item0").Attribute("Name").Value);

            library.UpdateLayer(library.FindCurrentLayers().Single(layer => layer.Name == LayerLibrary.STR_DefaultLayer));
            // Updating the default layer keeps it active.
            Assert.Equal("true", ReadLayer("UserLayer_0.xml").Attribute("Active").Value);
        }

        [Fact]
        public void MakeLayerActive_AndDeActive_SetOnlyTheNamedLayer()
        {
            LayerLibrary library = new LayerLibrary();
            library.SaveLayer(new LayerLibItem { Name = "Keys" });

            library.MakeLayerActive("Keys");
            Assert.Equal("true", ReadLayer("UserLayer_01.xml").Attribute("Active").Value);
            library.MakeLayerDeActive("Keys");
            Assert.Equal("false", ReadLayer("UserLayer_01.xml").Attribute("Active").Value);
            // Each call changes only the named layer's file, and the default layer stays active.
            Assert.Equal("true", ReadLayer("UserLayer_0.xml").Attribute("Active").Value);
        }

        [Fact]
        public void FindCurrentLayers_FromImport_MakesOnlyTheDefaultLayerActive()
        {
            LayerLibrary library = new LayerLibrary();
            library.SaveLayer(new LayerLibItem { Name = "Keys" });
            library.MakeLayerActive("Keys");
            library.MakeLayerDeActive(LayerLibrary.STR_DefaultLayer);
            XElement imported = ReadLayer("UserLayer_0.xml");
            imported.Attribute("Type").Value = "0";
            imported.Save(LayerFile("UserLayer_0.xml"));

            // Passing true loads the layers as an import. The default layer comes back active and
            // Keys inactive, whatever the files said.
            Assert.Equal(new[] { true, false }, library.FindCurrentLayers(true).OrderBy(layer => layer.Number).Select(layer => layer.Active));

            LayerLibItem[] layers = library.FindCurrentLayers().OrderBy(layer => layer.Number).ToArray();
            Assert.Equal(new[] { true, false }, layers.Select(layer => layer.Active));
            // A later plain load still shows the default layer active and of type Control, even
            // though its file was edited to Type "0".
            Assert.Equal(LayerLibItem.LayerType.Control, layers[0].Type);
        }

        [Fact]
        public void CheckCurrentLayersNumbers_NumbersALayerStillAtZero()
        {
            LayerLibrary library = new LayerLibrary();
            library.SaveLayer(new LayerLibItem { Name = "Old" });
            XElement old = ReadLayer("UserLayer_01.xml");
            old.Attribute("Number").Value = "0";
            old.Save(LayerFile("UserLayer_01.xml"));

            library.CheckCurrentLayersNumbers();

            // A saved layer found at number 0 gets "02" in its file, while the file keeps the name
            // UserLayer_01.xml and the default layer keeps "0".
            Assert.Equal("02", ReadLayer("UserLayer_01.xml").Attribute("Number").Value);
            Assert.Equal("0", ReadLayer("UserLayer_0.xml").Attribute("Number").Value);
        }
    }
}
