// Stand-in for the native OpenGL renderer (window, scene, model loading), which is not part of
// this project. It keeps the memory layout and entry points that ogl_clr.CLRMain relies on and
// draws nothing: each Redraw writes one line to standard output with what a renderer would draw.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace StdInterop
{
    /// <summary>
    /// A resizable array in unmanaged memory of Count elements, each ElementSize bytes.
    /// </summary>
    public struct NativeArray
    {
        public IntPtr Data;
        public uint Count;
        public uint ElementSize;
    }
}

namespace ogl
{
    public unsafe struct OGLWindow
    {
        public IntPtr Handle;
        public ogl_clr.Scene* Scene;
        public int Width;
        public int Height;
    }
}

namespace ogl_clr
{
    /// <summary>
    /// The scene's memory: one flag byte each at offsets 4 to 7 and the point array at 16.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct Scene
    {
        [FieldOffset(0)] public int ViewResets;
        [FieldOffset(4)] public byte CullBackfaces;
        [FieldOffset(5)] public byte EdgeHighlight;
        [FieldOffset(6)] public byte ShowBoundingBox;
        [FieldOffset(7)] public byte UseFog;
        [FieldOffset(16)] public StdInterop.NativeArray PointInfos;
    }

    public static unsafe class NativeMethods
    {
        /// <summary>
        /// Bytes of one point: position and colour as six floats, then the visible and highlight flags.
        /// </summary>
        private const uint PointSize = 6 * sizeof(float) + 2 * sizeof(bool);

        private class Model
        {
            public string File;
            public bool Visible;
        }

        /// <summary>
        /// Each scene's models by index, kept beside the scene's memory under its address.
        /// </summary>
        private static readonly Dictionary<IntPtr, SortedDictionary<int, Model>> models =
            new Dictionary<IntPtr, SortedDictionary<int, Model>>();

        public static Scene* CreateScene()
        {
            Scene* scene = (Scene*)Marshal.AllocHGlobal(sizeof(Scene));
            *scene = default(Scene);
            scene->CullBackfaces = 1;
            scene->UseFog = 1;
            scene->PointInfos.ElementSize = PointSize;
            models[(IntPtr)scene] = new SortedDictionary<int, Model>();
            return scene;
        }

        public static ogl.OGLWindow* CreateWindow(IntPtr handle, Scene* scene)
        {
            ogl.OGLWindow* window = (ogl.OGLWindow*)Marshal.AllocHGlobal(sizeof(ogl.OGLWindow));
            *window = new ogl.OGLWindow { Handle = handle, Scene = scene };
            return window;
        }

        public static void SetWindowPosition(ogl.OGLWindow* window, int x, int y, int w, int h)
        {
            window->Width = w;
            window->Height = h;
        }

        public static void LoadModel(Scene* scene, int index, string file)
        {
            models[(IntPtr)scene][index] = new Model { File = file, Visible = true };
        }

        public static void SetModelVisible(Scene* scene, int index, bool visible)
        {
            Model model;
            if (models[(IntPtr)scene].TryGetValue(index, out model))
            {
                model.Visible = visible;
            }
        }

        public static void UnloadModel(Scene* scene, int index)
        {
            models[(IntPtr)scene].Remove(index);
        }

        public static void ResizeArray(StdInterop.NativeArray* array, uint count)
        {
            long oldBytes = (long)array->Count * array->ElementSize;
            long newBytes = (long)count * array->ElementSize;
            long kept = Math.Min(oldBytes, newBytes);
            byte* data = (byte*)Marshal.AllocHGlobal((IntPtr)Math.Max(newBytes, 1));
            if (array->Data != IntPtr.Zero)
            {
                Buffer.MemoryCopy((void*)array->Data, data, newBytes, kept);
                Marshal.FreeHGlobal(array->Data);
            }
            for (long i = kept; i < newBytes; i++)
            {
                data[i] = 0;
            }
            array->Data = (IntPtr)data;
            array->Count = count;
        }

        public static void ResetView(Scene* scene)
        {
            scene->ViewResets++;
        }

        public static void Redraw(ogl.OGLWindow* window)
        {
            Scene* scene = window->Scene;
            var shown = new List<string>();
            foreach (var model in models[(IntPtr)scene])
            {
                if (model.Value.Visible)
                {
                    shown.Add(model.Key + ":" + Path.GetFileName(model.Value.File));
                }
            }
            Console.WriteLine("redraw {0}x{1} models=[{2}] cull={3} edges={4} bbox={5} fog={6} view={7}",
                window->Width, window->Height, string.Join(" ", shown), scene->CullBackfaces,
                scene->EdgeHighlight, scene->ShowBoundingBox, scene->UseFog, scene->ViewResets);
        }
    }
}
