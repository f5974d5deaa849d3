/*
 * Tests the file and folder helpers for attribute changes and deletion that returns a result
 * instead of throwing, password-based file encryption, lazy line reading, IPv4 host resolution,
 * the Variant to PropVariant round trip, and the data contract class and namespace rename. The two
 * file tests work in fixed folders under the temp path and remove those folders themselves. The
 * rename test first applies SerializerHelper.RenameNamespace to hand-built XML trees. It then runs
 * Serializer.MapTo between the two same-shaped contract classes declared at the end of the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Linq;
using GarteRen.WF.Controls.IO;
using GarteRen.WF.Controls.Runtime.InteropServices;
using GarteRen.WF.Controls.Runtime.Serialization;
using GarteRen.WF.IO;
using GarteRen.WF.Net;
using GarteRen.WF.Runtime.Serialization;
using Xunit;

namespace GarteRen.Tests.WF
{
    // The file and folder helpers, and the StreamReader, host address and XML helpers. The shell
    // parts of the file helpers (type names, icons, links, recent documents) and the fast attribute
    // lookups (kernel32 GetFileAttributesEx) need Windows.
    public class IOTests
    {
        [Fact]
        public void FileSystemInfo_ChangesAttributesAndDeletesTolerantly()
        {
            // CreateDirectory also succeeds when an interrupted earlier run left this folder
            // behind, so the test does not depend on a clean temp folder.
            string dir = Path.Combine(Path.GetTempPath(), "GarteRen.Tests.IO");
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            string path = Path.Combine(dir, "sub", "a.txt");
            File.WriteAllText(path, "x");
            var file = new FileInfo(path);

            // Add sets the flag on top of the existing attributes and Remove clears it. Refresh is
            // needed because FileInfo caches the attributes it first read, so IsReadOnly would
            // otherwise report the old state.
            Assert.True(file.TryChangeAttribute(FileAttributes.ReadOnly, AttributeOperations.Add));
            file.Refresh();
            Assert.True(file.IsReadOnly);
            Assert.True(file.TryChangeAttribute(FileAttributes.ReadOnly, AttributeOperations.Remove));
            file.Refresh();
            Assert.False(file.IsReadOnly);
            file.TryChangeAttribute(FileAttributes.ReadOnly, AttributeOperations.Add);
            // Overwrite replaces the whole attribute set, so writing Normal drops the ReadOnly
            // flag that was just added.
            Assert.True(file.TryChangeAttribute(FileAttributes.Normal, AttributeOperations.Overwrite));
            file.Refresh();
            Assert.False(file.IsReadOnly);
            // An operation value outside the defined members makes TryChangeAttribute return false
            // instead of throwing.
            Assert.False(file.TryChangeAttribute(FileAttributes.ReadOnly, (AttributeOperations)99));

            // A read-only file is deleted too; a folder goes with its content.
            file.TryChangeAttribute(FileAttributes.ReadOnly, AttributeOperations.Add);
            Assert.True(file.IsFile());
            // TryDelete returns true even though the file is still read-only at this point.
            Assert.True(new FileInfo(path).TryDelete());
            Assert.False(File.Exists(path));
            File.WriteAllText(path, "x");
            var folder = new DirectoryInfo(dir);
            Assert.False(folder.IsFile());
            // The folder still holds the recreated file, so TryDelete(false) fails and leaves it
            // in place. The parameterless call then removes the folder with everything in it.
            Assert.False(folder.TryDelete(false));
            Assert.True(folder.TryDelete());
            Assert.False(Directory.Exists(dir));
            // Once the folder is gone, both helpers report false for the missing file rather than
            // throwing.
            Assert.False(new FileInfo(path).TryDelete());
            Assert.False(new FileInfo(path).TryChangeAttribute(FileAttributes.ReadOnly, AttributeOperations.Add));
        }

        [Fact]
        public void FileEncryption_WrongPasswordFailsTheDecryption()
        {
            string dir = Path.Combine(Path.GetTempPath(), "GarteRen.Tests.Crypt");
            Directory.CreateDirectory(dir);
            try
            {
                var plain = new FileInfo(Path.Combine(dir, "a.txt"));
                File.WriteAllText(plain.FullName, "The quick brown fox jumps over the lazy dog.");
                var cipher = new FileInfo(Path.Combine(dir, "a.bin"));
                var back = new FileInfo(Path.Combine(dir, "b.txt"));
                byte[] iv = new byte[16];

                // With the same password and IV, decrypting the cipher file gives back the
                // original text, which is checked by comparing the two files' contents.
                plain.EncryptRijndaelManaged(cipher, "password one", iv);
                cipher.DecryptRijndaelManaged(back, "password one", iv);
                Assert.Equal(File.ReadAllText(plain.FullName), File.ReadAllText(back.FullName));
                // The padding check of the last block fails, and the caller is told so.
                Assert.ThrowsAny<System.Security.Cryptography.CryptographicException>(
                    () => cipher.DecryptRijndaelManaged(back, "password two", iv));
            }
            finally
            {
                // The recursive delete runs even when an assertion fails, so the plain, cipher and
                // output files do not accumulate.
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void StreamReader_ReadsLinesLazily()
        {
            var reader = new StreamReader(new MemoryStream(System.Text.Encoding.UTF8.GetBytes("a\r\nb\nc")));
            // The text mixes \r\n and \n line endings, and its last line has no line ending, yet
            // it still splits into the three lines a, b and c.
            var lines = reader.ReadAllLines();
            Assert.Equal("a", lines.First());
            // The first enumeration consumed the reader up to the second line.
            Assert.Equal(new[] { "b", "c" }, lines);
        }

        [Fact]
        public void Dns_PrefersAnOutsideIPv4()
        {
            IPAddress ip;
            // localhost has no outside address, so the loopback address is the result.
            DnsEx.GetHostIP4("localhost", out ip);
            Assert.Equal(IPAddress.Loopback, ip);
            // A private address is taken when there is no other; link-local ones never are.
            DnsEx.GetHostIP4("192.168.10.20", out ip);
            Assert.Equal("192.168.10.20", ip.ToString());
            // No qualifying address gives a null out value instead of an exception.
            DnsEx.GetHostIP4("169.254.10.20", out ip, false);
            Assert.Null(ip);
        }

        [Fact]
        public void Variants_HandOnAByReferenceValueAsTheirOwnPointer()
        {
            // A property is written through a fresh PropVariant made from its Variant, and read back
            // the other way (PropertiesBase).
            IntPtr pointer = new IntPtr(0x1000);
            // The pointer is only compared and never read through, so the arbitrary address is
            // enough for the test.
            Variant variant = new Variant { VariantType = VarEnum.VT_I8 | VarEnum.VT_BYREF, ByRef = pointer };
            PropVariant propVariant = new PropVariant();
            // Both conversions fill a struct that the caller owns, passed by ref, instead of
            // returning a new value.
            variant.ToPropVariant(ref propVariant);
            Assert.Equal(VarEnum.VT_I8 | VarEnum.VT_BYREF, propVariant.VariantType);
            Assert.Equal(pointer, propVariant.ByRef);
            Variant back = new Variant();
            propVariant.ToVariant(ref back);
            Assert.Equal(pointer, back.ByRef);
        }

        [Fact]
        public void Serializer_RenamesClassAndNamespaceThroughTheTree()
        {
            // The data contract namespace URI is the fixed schemas prefix followed by the CLR
            // namespace, here Old.Ns.
            XDocument doc = XDocument.Parse(
                "<ArrayOfItem xmlns='http://schemas.datacontract.org/2004/07/Old.Ns'>" +
                "<Item><Name>x</Name></Item></ArrayOfItem>");
            // Item in Old.Ns becomes Thing in New.Ns. The root ArrayOfItem becomes ArrayOfThing,
            // and every element below it moves to the new namespace URI while keeping its text.
            SerializerHelper.RenameNamespace(doc.Elements(), "Item", "Old.Ns", "Thing", "New.Ns");
            XNamespace ns = "http://schemas.datacontract.org/2004/07/New.Ns";
            Assert.Equal(ns + "ArrayOfThing", doc.Root.Name);
            Assert.Equal(ns + "Thing", doc.Root.Elements().Single().Name);
            Assert.Equal("x", (string)doc.Root.Element(ns + "Thing").Element(ns + "Name"));

            // Without a namespace only the element named exactly Item is renamed. Its child keeps
            // both its name and its empty namespace.
            XDocument plain = XDocument.Parse("<Item><Other/></Item>");
            SerializerHelper.RenameNamespace(plain.Elements(), "Item", "Old.Ns", "Thing", "New.Ns");
            Assert.Equal("Thing", plain.Root.Name);
            Assert.Equal("Other", plain.Root.Elements().Single().Name);

            // ItemNote only starts with the class name, so this checks that the rename matches
            // whole names and not prefixes.
            doc = XDocument.Parse(
                "<ArrayOfItemNote xmlns='http://schemas.datacontract.org/2004/07/Old.Ns' " +
                "xmlns:i='http://www.w3.org/2001/XMLSchema-instance'><ItemNote i:nil='true'/></ArrayOfItemNote>");
            SerializerHelper.RenameNamespace(doc.Elements(), "Item", "Old.Ns", "Thing", "New.Ns");
            XNamespace xsi = "http://www.w3.org/2001/XMLSchema-instance";
            // An array of another class keeps its name; the declaration follows the elements.
            Assert.Equal(ns + "ArrayOfItemNote", doc.Root.Name);
            // The default xmlns attribute is rewritten together with the element names, so the
            // serialized text declares the same namespace that the elements carry in memory.
            Assert.Equal(ns.NamespaceName, doc.Root.Attribute("xmlns").Value);
            // Other attributes keep their values.
            Assert.Equal(xsi.NamespaceName, doc.Root.Attribute(XNamespace.Xmlns + "i").Value);
            Assert.Equal("true", (string)doc.Root.Elements().Single().Attribute(xsi + "nil"));
            // Reparsing the written text proves that the declarations and the element names agree
            // once the tree is turned back into text.
            Assert.Equal(ns + "ArrayOfItemNote", XDocument.Parse(doc.ToString()).Root.Name);

            // MapTo copies an object through that rename to a class of the same shape.
            // Elements of other namespaces, such as a list's items, keep theirs.
            Old.Item item = new Old.Item { Name = "x", Tags = new List<string> { "a", "b" } };
            // The same mapping is checked with both serializer kinds.
            foreach (SerializationTypes type in new[] { SerializationTypes.DataContract, SerializationTypes.NetDataContract })
            {
                New.Thing thing = Serializer.MapTo<Old.Item, New.Thing>(type, item);
                Assert.Equal("x", thing.Name);
                Assert.Equal(item.Tags, thing.Tags);
            }
        }
    }
}

namespace GarteRen.Tests.WF.Old
{
    /// <summary>
    /// Source contract; because no namespace is given, its data contract namespace comes from the
    /// CLR namespace GarteRen.Tests.WF.Old.
    /// </summary>
    [DataContract]
    public class Item
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public List<string> Tags { get; set; }
    }
}

namespace GarteRen.Tests.WF.New
{
    /// <summary>
    /// Target contract with the same members as Old.Item; only its class name and CLR namespace
    /// differ.
    /// </summary>
    [DataContract]
    public class Thing
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public List<string> Tags { get; set; }
    }
}
