/*
 * Holds fog settings as plain values: a near distance, a far distance, an RGB colour vector and an
 * on/off flag. initFog sets all four in one call. Each property reads or writes one field with no
 * range checks, so near may exceed far.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Coursework
{
    class Fog
    {
        private float fogNear;
        private float fogFar;
        private bool fogOn; 
        private Vector3 fogColour; 

        public void initFog(float near, float far, Vector3 colour, bool show)
        {
            fogNear = near;
            fogFar = far;
            fogOn = show;
            fogColour = colour; 
        }

        public float near
        {
            set { fogNear = value; }
            get { return fogNear; }
        }

        public float far
        {
            set { fogFar = value; }
            get { return fogFar; }
        }

        public Vector3 colour
        {
            set { fogColour = value; }
            get { return fogColour; }
        }

        public bool show
        {
            set { fogOn = value; }
            get { return fogOn; }
        }
    }
}
