/*
 * Stores settings for three separate light slots, numbered 0 to 2, each with an enabled flag, a
 * colour, a direction and a specular colour. The class only holds values. An init method per slot
 * sets all four fields at once, and the properties read or write single fields afterwards. Nothing
 * here normalizes the directions or clamps the colours, so those values are kept exactly as given.
 */
using Microsoft.Xna.Framework;

namespace Coursework
{
    class Lighting
    {
        // Light 0
        private bool light0Enabled;
        /// <summary>
        /// Slot 0 fields, set together by initLight0 and changed one at a time through the lite0
        /// properties.
        /// </summary>
        private Vector3 light0Colour;
        private Vector3 light0Direction;
        private Vector3 light0SpecularColour;

        // Light 1
        private bool light1Enabled;
        private Vector3 light1Colour;
        private Vector3 light1Direction;
        private Vector3 light1SpecularColour;

        // Light 2
        private bool light2Enabled;
        private Vector3 light2Colour;
        private Vector3 light2Direction;
        private Vector3 light2SpecularColour;

        /// <summary>
        /// Replaces all four slot 0 fields; calling it again discards earlier values, including the
        /// enabled flag.
        /// </summary>
        public void initLight0(bool enabled, Vector3 colour, Vector3 direction, Vector3 specularColour)
        {
            light0Enabled = enabled;
            light0Colour = colour;
            light0Direction = direction;
            light0SpecularColour = specularColour;
        }

        public void initLight1(bool enabled, Vector3 colour, Vector3 direction, Vector3 specularColour)
        {
            light1Enabled = enabled;
            light1Colour = colour;
            light1Direction = direction;
            light1SpecularColour = specularColour;

        }

        public void initLight2(bool enabled, Vector3 colour, Vector3 direction, Vector3 specularColour)
        {
            light2Enabled = enabled;
            light2Colour = colour;
            light2Direction = direction;
            light2SpecularColour = specularColour;
        }

        /// <summary>
        /// Toggles slot 0 without touching its colour or direction, so a light can be switched off
        /// and back on with the same settings.
        /// </summary>
        public bool lite0Enabled
        {
            set { light0Enabled = value; }
            get { return light0Enabled; }
        }

        public Vector3 lite0Colour
        {
            set { light0Colour = value; }
            get { return light0Colour; }
        }

        /// <summary>
        /// Passes the vector straight through; Vector3 is a struct, so callers get a copy and must
        /// assign it back to change the stored direction.
        /// </summary>
        public Vector3 lite0Direction
        {
            set { light0Direction = value; }
            get { return light0Direction; }
        }

        public Vector3 lite0SpecularColour
        {
            set { light0SpecularColour = value; }
            get { return light0SpecularColour; }
        }

        /// <summary>
        /// Slot 1 properties follow the same pattern as slot 0 and touch only slot 1 fields.
        /// </summary>
        public bool lite1Enabled
        {
            set { light1Enabled = value; }
            get { return light1Enabled; }
        }

        public Vector3 lite1Colour
        {
            set { light1Colour = value; }
            get { return light1Colour; }
        }

        public Vector3 lite1Direction
        {
            set { light1Direction = value; }
            get { return light1Direction; }
        }

        public Vector3 lite1SpecularColour
        {
            set { light1SpecularColour = value; }
            get { return light1SpecularColour; }
        }

        /// <summary>
        /// Slot 2 properties likewise touch only slot 2 fields.
        /// </summary>
        public bool lite2Enabled
        {
            set { light2Enabled = value; }
            get { return light2Enabled; }
        }

        public Vector3 lite2Colour
        {
            set { light2Colour = value; }
            get { return light2Colour; }
        }

        public Vector3 lite2Direction
        {
            set { light2Direction = value; }
            get { return light2Direction; }
        }

        public Vector3 lite2SpecularColour
        {
            set { light2SpecularColour = value; }
            get { return light2SpecularColour; }
        }

    }
}
