/*
 * Wraps a native scene and the OpenGL window that draws it, holding raw pointers to both that are
 * created in the constructor. Model calls and view resets go through NativeMethods. The four
 * display flags are read and written directly as bytes at fixed offsets inside the native scene,
 * so those offsets must match its layout. Each setter that changes what is shown asks the window
 * to redraw; the getters and the point-info resize do not.
 */
namespace ogl_clr
{
    /// <summary>
    /// Managed access to the native OpenGL window and its scene.
    /// </summary>
    public class CLRMain
    {
        /// <summary>
        /// Byte offsets into the native scene object; each flag takes one byte, and
        /// PointInfosOffset locates a native array there.
        /// </summary>
        private const int CullBackfacesOffset = 4;
        private const int EdgeHighlightOffset = 5;
        private const int ShowBoundingBoxOffset = 6;
        private const int UseFogOffset = 7;
        private const int PointInfosOffset = 16;

        /// <summary>
        /// Native pointers set once in the constructor and used by every member afterwards.
        /// </summary>
        private unsafe Scene* scene;
        private unsafe ogl.OGLWindow* window;

        /// <summary>
        /// Creates the scene, and the renderer's window on the given handle drawing it.
        /// </summary>
        public unsafe CLRMain(System.IntPtr handle)
        {
            scene = NativeMethods.CreateScene();
            // The scene is created first because the window is given that scene to draw.
            window = NativeMethods.CreateWindow(handle, scene);
        }

        public unsafe void SetPosition(int x, int y, int w, int h)
        {
            NativeMethods.SetWindowPosition(window, 0, 0, w, h);
        }

        public unsafe void SetIVVisible(int index, bool visible)
        {
            NativeMethods.SetModelVisible(scene, index, visible);
            NativeMethods.Redraw(window);
        }

        public unsafe void LoadIV(int index, string path)
        {
            // The renderer shows a model as soon as it is loaded.
            NativeMethods.LoadModel(scene, index, path);
            NativeMethods.Redraw(window);
        }

        public unsafe void UnloadIV(int index)
        {
            NativeMethods.UnloadModel(scene, index);
            NativeMethods.Redraw(window);
        }

        public unsafe void ResizePointInfos(int size)
        {
            // Resizes the native array found at PointInfosOffset in place to the given count; no
            // redraw follows.
            NativeMethods.ResizeArray((StdInterop.NativeArray*)((byte*)scene + PointInfosOffset), (uint)size);
        }

        public unsafe void SetCullBackfaces(bool v)
        {
            *(bool*)((byte*)scene + CullBackfacesOffset) = v;
            NativeMethods.Redraw(window);
        }

        public unsafe bool GetCullBackfaces()
        {
            // Reads the flag byte directly, so any nonzero value counts as true.
            return *((byte*)scene + CullBackfacesOffset) != 0;
        }

        public unsafe void SetEdgeHighlight(bool v)
        {
            *(bool*)((byte*)scene + EdgeHighlightOffset) = v;
            NativeMethods.Redraw(window);
        }

        public unsafe bool GetEdgeHighlight()
        {
            return *((byte*)scene + EdgeHighlightOffset) != 0;
        }

        public unsafe void SetShowBoundingBox(bool v)
        {
            *(bool*)((byte*)scene + ShowBoundingBoxOffset) = v;
            NativeMethods.Redraw(window);
        }

        public unsafe bool GetShowBoundingBox()
        {
            return *((byte*)scene + ShowBoundingBoxOffset) != 0;
        }

        public unsafe void SetUseFog(bool v)
        {
            *(bool*)((byte*)scene + UseFogOffset) = v;
            NativeMethods.Redraw(window);
        }

        public unsafe bool GetUseFog()
        {
            return *((byte*)scene + UseFogOffset) != 0;
        }

        public unsafe void ResetView()
        {
            NativeMethods.ResetView(scene);
            NativeMethods.Redraw(window);
        }
    }
}
