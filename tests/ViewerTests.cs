/*
 * Drives the viewer through a fresh MainForm for each test and checks the effects by reading what
 * the renderer received: the last line Redraw wrote to the captured console, or raw bytes of the
 * scene's memory reached through CLRMain's private scene field. The constructor redirects
 * Console.Out before the form is built, and Dispose restores it afterwards. Private form fields, a
 * nested type and a private method are reached by reflection by name, so renaming them in MainForm
 * breaks these tests at run time rather than at compile time. Parallel runs are disabled because
 * Console.Out is shared by the whole process.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Windows.Forms;
using main;
using ogl_clr;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace tests
{
    /// <summary>
    /// Each test drives a new MainForm, whose MainControl builds a CLRMain on the renderer stand-in,
    /// and reads what reached the renderer: its last redraw line, or the scene's memory.
    /// </summary>
    public class ViewerTests : IDisposable
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// Each render option's toolbar button, its View-menu twin and its flag's offset in the scene.
        /// </summary>
        private static readonly (string button, string item, int offset)[] Options =
        {
            ("visBackfaceCulling", "visBackfaceCulling2", 4),
            ("visEdgeHighlight", "visEdgeHighlight2", 5),
            ("visBoundingbox", "visBoundingBox2", 6),
            ("visUseFog", "visUseFog2", 7),
        };

        /// <summary>
        /// Kept so Dispose can put back the real writer; without it, later tests and the runner
        /// would keep writing into this instance's buffer.
        /// </summary>
        private readonly TextWriter stdout = Console.Out;
        private readonly StringWriter output = new StringWriter();
        private readonly MainForm form;

        public ViewerTests()
        {
            // This must come before the form is constructed so that any redraw triggered while the
            // form is built and shown is captured.
            Console.SetOut(output);
            form = new MainForm();
            form.Show();
        }

        public void Dispose()
        {
            // The form is disposed before the console is restored, so anything it writes while
            // closing still goes to this test's buffer.
            form.Dispose();
            Console.SetOut(stdout);
        }

        private T Get<T>(string field)
        {
            // A misspelled or renamed field makes GetField return null, and this line then throws
            // NullReferenceException.
            return (T)typeof(MainForm).GetField(field, Private).GetValue(form);
        }

        private CLRMain Main
        {
            // This is reread on every use, going through the form's private main control to the
            // CLRMain it exposes.
            get { return Get<MainControl>("main").Main; }
        }

        /// <summary>
        /// Reads CLRMain's private scene pointer through emitted IL: Mono's reflection can't read pointer fields.
        /// </summary>
        private static readonly Func<CLRMain, IntPtr> ReadScene = EmitSceneReader();

        private static Func<CLRMain, IntPtr> EmitSceneReader()
        {
            // Passing skipVisibility true with CLRMain as owner lets the IL load the private
            // field, whose pointer value comes back unchanged as an IntPtr.
            var read = new DynamicMethod("scene", typeof(IntPtr), new[] { typeof(CLRMain) }, typeof(CLRMain), true);
            var il = read.GetILGenerator();
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Ldfld, typeof(CLRMain).GetField("scene", Private));
            il.Emit(OpCodes.Ret);
            return (Func<CLRMain, IntPtr>)read.CreateDelegate(typeof(Func<CLRMain, IntPtr>));
        }

        private unsafe byte* Scene
        {
            // Indexing this byte pointer reads the scene at byte offsets, so Scene[4] is the
            // backface culling flag.
            get { return (byte*)ReadScene(Main); }
        }

        private string LastRedraw
        {
            // Splitting on newline and trimming drops any trailing carriage return. Last throws if
            // no redraw line was written, so a test that triggers no redraw fails here.
            get { return output.ToString().Split('\n').Last(line => line.StartsWith("redraw")).TrimEnd(); }
        }

        [Fact]
        public unsafe void StartChecksFollowTheScenesDefaults()
        {
            foreach (var option in Options)
            {
                // Any nonzero byte counts as set. CreateScene sets culling and fog to 1 and leaves
                // edges and bounding box at 0.
                bool flag = Scene[option.offset] != 0;
                Assert.Equal(flag, Get<ToolStripButton>(option.button).Checked);
                Assert.Equal(flag, Get<ToolStripMenuItem>(option.item).Checked);
            }
        }

        [Fact]
        public void LoadIVShowsTheModel()
        {
            Main.LoadIV(3, "/maps/m10_00_00_00.iv");
            // Redraw prints only the file name after the index, so the directory is dropped.
            Assert.Contains("models=[3:m10_00_00_00.iv]", LastRedraw);
        }

        [Fact]
        public void SetIVVisibleHidesAndShowsThatModelAlone()
        {
            Main.LoadIV(0, "a.iv");
            Main.LoadIV(1, "b.iv");
            Main.SetIVVisible(0, false);
            // Redraw lists visible models in key order from a sorted dictionary, so hiding 0
            // leaves only 1.
            Assert.Contains("models=[1:b.iv]", LastRedraw);
            Main.SetIVVisible(0, true);
            Assert.Contains("models=[0:a.iv 1:b.iv]", LastRedraw);
        }

        [Fact]
        public void UnloadIVDropsThatModelAndKeepsTheOthers()
        {
            Main.LoadIV(0, "a.iv");
            Main.LoadIV(1, "b.iv");
            Main.UnloadIV(0);
            Assert.Contains("models=[1:b.iv]", LastRedraw);
            // Dropped, not hidden: it can't be shown again.
            Main.SetIVVisible(0, true);
            Assert.Contains("models=[1:b.iv]", LastRedraw);
        }

        [Fact]
        public void ResetViewButtonResetsTheScenesView()
        {
            Get<ToolStripButton>("toolStripButton2").PerformClick();
            // ViewResets starts at 0 and is the last field printed, so one reset must end the line
            // with view=1.
            Assert.EndsWith(" view=1", LastRedraw);
        }

        [Fact]
        public unsafe void EachRenderOptionFlipsItsButtonItsMenuItemAndTheScene()
        {
            foreach (var option in Options)
            {
                var button = Get<ToolStripButton>(option.button);
                var item = Get<ToolStripMenuItem>(option.item);
                bool was = button.Checked;
                button.PerformClick();
                // The button click must also update the menu item and the scene byte, and the menu
                // click then restores all three, so both directions are checked.
                Assert.Equal(new[] { !was, !was, !was }, new[] { button.Checked, item.Checked, Scene[option.offset] != 0 });
                item.PerformClick();
                Assert.Equal(new[] { was, was, was }, new[] { button.Checked, item.Checked, Scene[option.offset] != 0 });
            }
        }

        [Fact]
        public void NewFormSizeReachesTheRenderersWindow()
        {
            var control = Get<MainControl>("main");
            var before = control.ClientSize;
            form.ClientSize = new Size(900, 700);
            // This confirms the control really resized, so the size check below cannot pass on the
            // old size.
            Assert.NotEqual(before, control.ClientSize);
            // Called only to force a redraw whose line carries the window's current width and
            // height.
            Main.ResetView();
            Assert.StartsWith("redraw " + control.ClientSize.Width + "x" + control.ClientSize.Height + " ", LastRedraw);
        }

        [Fact]
        public unsafe void ResizePointInfosKeepsTheEarlierPoints()
        {
            // PointInfos lies at offset 16 in Scene's explicit layout.
            var points = (StdInterop.NativeArray*)(Scene + 16);
            Main.ResizePointInfos(2);
            // ElementSize is 26 (six 4-byte floats plus two 1-byte bools), so data[size] is the
            // first byte of element 1.
            uint size = points->ElementSize;
            ((byte*)points->Data)[size] = 42;
            Main.ResizePointInfos(4);
            byte* data = (byte*)points->Data;
            Assert.Equal(4u, points->Count);
            Assert.Equal(42, data[size]);
            // Range(52, 52) covers elements 2 and 3, the bytes ResizeArray zero-fills when growing
            // from 2 to 4 elements.
            Assert.True(Enumerable.Range(2 * (int)size, 2 * (int)size).All(i => data[i] == 0));
            // Shrinking copies only the first 52 bytes, which still include the marked byte at
            // offset 26.
            Main.ResizePointInfos(2);
            Assert.Equal(2u, points->Count);
            Assert.Equal(42, ((byte*)points->Data)[size]);
        }

        [Fact]
        public void ExitClosesTheForm()
        {
            bool closed = false;
            form.FormClosed += (sender, e) => closed = true;
            Get<ToolStripMenuItem>("exitToolStripMenuItem1").PerformClick();
            Assert.True(closed);
        }

        [Fact]
        public void MapsListChecksShowTheSelectedMapAndRemoveUnloadsIt()
        {
            // Activator needs an IV constructor that takes a CLRMain, a path and an index, in that
            // order.
            var ivType = typeof(MainForm).GetNestedType("IV", BindingFlags.NonPublic);
            var ivs = Get<IList>("ivs");
            ivs.Add(Activator.CreateInstance(ivType, Main, "a.iv", 0));
            ivs.Add(Activator.CreateInstance(ivType, Main, "b.iv", 1));
            // UpdateUI is invoked directly so the maps list shows the two entries added behind its
            // back.
            typeof(MainForm).GetMethod("UpdateUI", Private).Invoke(form, null);
            var maps = Get<CheckedListBox>("maps");
            maps.SelectedIndex = 1;
            maps.SetItemChecked(1, false);
            Assert.Contains("models=[0:a.iv]", LastRedraw);
            maps.SelectedIndex = 0;
            Get<ToolStripButton>("removeMapToolStripButton").PerformClick();
            // Map 0 is removed and map 1 was hidden, so the redraw lists no models.
            Assert.Contains("models=[]", LastRedraw);
            // The list is rebuilt without the removed map, and the hidden one stays hidden.
            Assert.Equal(new[] { "b" }, maps.Items.Cast<object>().Select(map => map.ToString()));
            Assert.False(maps.GetItemChecked(0));
        }
    }
}
