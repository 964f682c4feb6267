/*
 * Plain holder for one point's position, color, and visibility and highlight flags, which both
 * start false.
 */
namespace ogl_clr
{
    public class PointInfo
    {
        public float x;
        public float y;
        public float z;
        public float r;
        public float g;
        public float b;
        public bool visible = false;
        public bool highlight = false;
    }
}
