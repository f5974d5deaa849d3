/*
 * Calls internal static helpers of the controls assembly by reflection through Call, which picks a
 * method by name and argument count. Call rethrows what the method itself threw, so assertions see
 * the real exception. The PathEx test works in a new temp folder that is deleted at the end. The
 * sorting test builds FileDirInfo objects from a filled native attribute structure and orders them
 * with FileDirInfoSorter, and the last test gives paths to the recycle bin detection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GarteRen.WF.Controls;
using Xunit;

namespace GarteRen.Tests.Explorer
{
    // The Windows explorer control, as far as it runs without the Windows shell: WindowsExplorer
    // itself needs shell32 and comctl32 from its constructor on (ListViewFreshHeader reads
    // GetSystemMetrics, SysIconManager hands the system image list to the tree), so these tests
    // call the rules it rests on: the path helpers (own separators of the platform), the free names
    // of new and copied items, the order of the list and the recycle bin catalogues.
    public class ExplorerRulesTests
    {
        private static readonly Assembly Library = typeof(ListViewFreshItemSorter).Assembly;

        private static object Call(string typeName, string method, params object[] args)
        {
            // Overloads are told apart only by their number of parameters; Single throws when no
            // method or more than one matches.
            MethodInfo info = Library.GetType(typeName, true).GetMethods(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
                .Single(m => m.Name == method && m.GetParameters().Length == args.Length);
            try
            {
                return info.Invoke(null, args);
            }
            catch (TargetInvocationException ex)
            {
                // Without unwrapping, every failure would arrive as a TargetInvocationException,
                // and Assert.Throws<ArgumentException> would not match it.
                throw ex.InnerException;
            }
        }

        private static string PathEx(string method, params object[] args)
        {
            return (string)Call("GarteRen.WF.IO.PathEx", method, args);
        }

        [Fact]
        public void PathEx_Separators_Parents_And_Free_Names()
        {
            char s = Path.DirectorySeparatorChar;
            // A GUID-named folder, so the numbered names depend only on files made here.
            string dir = Path.Combine(Path.GetTempPath(), "explorer-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                // Every trailing separator is removed, not just one.
                Assert.Equal(dir, PathEx("RemoveEndingSeparator", dir + s + s));
                Assert.Equal(dir + s, PathEx("AddEndingSeparator", dir));
                Assert.Equal(dir + s, PathEx("AddEndingSeparator", dir + s));
                // With true, the parent keeps a trailing separator, and the input's own trailing
                // separator does not count as a level.
                Assert.Equal(dir + s, PathEx("GetParent", Path.Combine(dir, "a") + s, true));
                // A lone separator, the root, is left unchanged.
                Assert.Equal(s.ToString(), PathEx("RemoveEndingSeparator", s.ToString()));

                // A free name stays; a taken one is numbered, a copy first gets the copy text.
                string file = Path.Combine(dir, "a.txt");
                // A name that is not taken comes back unchanged.
                Assert.Equal(file, PathEx("GenerateSequentialFileName", file));
                File.WriteAllText(file, "");
                // Numbering starts at 2 and goes before the extension.
                Assert.Equal(Path.Combine(dir, "a (2).txt"), PathEx("GenerateSequentialFileName", file));
                File.WriteAllText(Path.Combine(dir, "a (2).txt"), "");
                // With false, the element name follows the same numbering and skips the taken (2),
                // giving (3).
                Assert.Equal(Path.Combine(dir, "a (3).txt"), PathEx("GenerateSequentialElementName", file, false));
                // With true, a copy name is built; only its folder and its ending " a.txt" are
                // checked, since the text in front of it is not fixed here.
                string copy = PathEx("GenerateSequentialElementName", file, true);
                Assert.Equal(dir, Path.GetDirectoryName(copy));
                Assert.EndsWith(" a.txt", copy);
                Assert.NotEqual(file, copy);

                string folder = Path.Combine(dir, "New folder");
                Directory.CreateDirectory(folder);
                // The result drops the input's trailing separator.
                Assert.Equal(folder + " (2)", PathEx("GenerateSequentialFolderName", folder + s));
                // ".." with a separator is rejected, and ". " becomes "*".
                Assert.Throws<ArgumentException>(() => PathEx("NormalizeSearchPattern", ".." + s));
                Assert.Equal("*", PathEx("NormalizeSearchPattern", ". "));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        private static object NewFileDirInfo(string fullPath, bool isFile, uint size, int attributes)
        {
            Type dataType = Library.GetType("GarteRen.WF.Win32.NativeMethods+WIN32_FILE_ATTRIBUTE_DATA", true);
            // Activator returns a boxed struct. SetValue changes that box, and the same box is
            // passed to the constructor, so the fields that were set arrive there.
            object data = Activator.CreateInstance(dataType);
            dataType.GetField("fileSizeLow", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(data, size);
            dataType.GetField("fileAttributes", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(data, attributes);
            Type fdiType = Library.GetType("GarteRen.WF.IO.FileDirInfo", true);
            // The last constructor argument is passed as 0.
            return fdiType.GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic, null,
                new[] { dataType, typeof(string), typeof(bool), typeof(int) }, null).Invoke(new object[] { data, fullPath, isFile, 0 });
        }

        private static string[] SortNames(int column, SortOrder order, params object[] items)
        {
            Type sorterType = Library.GetType("GarteRen.WF.Controls.FileDirInfoSorter", true);
            // The sorter is made with the column, the order and null for its third parameter.
            object sorter = sorterType.GetConstructors(BindingFlags.Instance | BindingFlags.NonPublic)[0]
                .Invoke(new object[] { column, order, null });
            MethodInfo compare = sorterType.GetMethod("Compare");
            var list = items.ToList();
            // Compare is called by reflection for each pair that List.Sort asks about.
            list.Sort((x, y) => (int)compare.Invoke(sorter, new[] { x, y }));
            return list.Select(i => (string)i.GetType().GetProperty("Name").GetValue(i, null)).ToArray();
        }

        [Fact]
        public void List_Order_Puts_Folders_First_In_Both_Directions_And_Groups_By_Kind()
        {
            string d = Path.GetTempPath();
            object big = NewFileDirInfo(Path.Combine(d, "b.TXT"), true, 100, 0x20);
            object small = NewFileDirInfo(Path.Combine(d, "c.txt"), true, 10, 0x20);
            object first = NewFileDirInfo(Path.Combine(d, "a.log"), true, 50, 0x20);
            object folder = NewFileDirInfo(Path.Combine(d, "z"), false, 0, 0x10);

            // The folder comes first in both directions, and the files follow by name: a.log,
            // b.TXT, c.txt ascending and the reverse descending.
            Assert.Equal(new[] { "z", "a.log", "b.TXT", "c.txt" }, SortNames(0, SortOrder.Ascending, big, small, folder, first));
            Assert.Equal(new[] { "z", "c.txt", "b.TXT", "a.log" }, SortNames(0, SortOrder.Descending, big, small, folder, first));
            // In column 3, the files come in the order of their sizes: 10, 50, then 100.
            Assert.Equal(new[] { "z", "c.txt", "a.log", "b.TXT" }, SortNames(3, SortOrder.Ascending, big, small, folder, first));

            // The extension key is lower-cased, so .TXT gives .txt, and folders share the key
            // "<folder>".
            Assert.Equal(".txt", Call("GarteRen.WF.Controls.FileDirInfoSorter", "GetKeyExtension", big));
            Assert.Equal("<folder>", Call("GarteRen.WF.Controls.FileDirInfoSorter", "GetKeyExtension", folder));
        }

        [Fact]
        public void Recycle_Bin_Catalogues_Are_Told_From_The_Path()
        {
            const string type = "GarteRen.WF.Controls.WindowsExplorerDetector";
            // A folder name that only starts with the bin's name does not count as a bin, and null
            // gives Default rather than an exception.
            Assert.Equal("Default", Call(type, "GetRecycleBinType", @"C:\Users\x\Documents").ToString());
            Assert.Equal("Default", Call(type, "GetRecycleBinType", @"C:\$Recycle.Bin2\x").ToString());
            Assert.Equal("Default", Call(type, "GetRecycleBinType", (string)null).ToString());
            // The bin folder at a drive root gives Root.
            Assert.Equal("Root", Call(type, "GetRecycleBinType", @"D:\$RECYCLE.BIN\").ToString());
        }
    }
}
