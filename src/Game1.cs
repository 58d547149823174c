using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Coursework
{
    /// <summary>
    /// Creates the camera, fog and lighting, turns keyboard and pad input into camera moves and
    /// setting switches, and draws a placeholder grid scene made in code.
    /// </summary>
    class Game1 : Game
    {
        // Matches the camera's 16 unit grid walk.
        private const float cellSize = 16.0f;
        // Cells of floor on each side of the start cell.
        private const int cellsAround = 8;
        private const float eyeHeight = 5.0f;

        private GraphicsDeviceManager graphics;
        private BasicEffect effect;
        // Floor tiles first, then the boxes.
        private VertexPositionNormalTexture[] scene;
        private int floorVertexCount;

        private KeyboardState previousKeys;
        private PlayerDirection playerDir;

        internal Camera camera = new Camera();
        internal Fog fog = new Fog();
        internal Lighting lighting = new Lighting();

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
        }

        protected override void Initialize()
        {
            playerDir = PlayerDirection.NORTH;
            camera.initCam(new Vector3(cellSize / 2, eyeHeight, cellSize / 2), Looking.FORWARD,
                playerDir, true);

            lighting.initLight0(true, new Vector3(1.0f, 0.9f, 0.7f),
                Vector3.Normalize(new Vector3(-1, -2, -1)), new Vector3(0.3f, 0.3f, 0.3f));
            lighting.initLight1(true, new Vector3(0.2f, 0.3f, 0.8f),
                Vector3.Normalize(new Vector3(1, -1, 0.5f)), Vector3.Zero);
            lighting.initLight2(true, new Vector3(0.3f, 0.5f, 0.2f),
                Vector3.Normalize(new Vector3(0, -1, 1)), Vector3.Zero);

            fog.initFog(cellSize, cellSize * 6, new Vector3(0.6f, 0.65f, 0.7f), true);

            base.Initialize();
        }

        protected override void LoadContent()
        {
            effect = new BasicEffect(GraphicsDevice);
            // Both sides of every face are drawn, so the quads' winding does not matter.
            GraphicsDevice.RasterizerState = RasterizerState.CullNone;
            effect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.PiOver4,
                GraphicsDevice.Viewport.AspectRatio, 0.1f, 1000.0f);

            List<VertexPositionNormalTexture> vertices = new List<VertexPositionNormalTexture>();
            // Tiles are inset a little so the gaps show the grid lines.
            float tile = cellSize - 0.5f;
            for (int x = -cellsAround; x <= cellsAround; x++)
            {
                for (int z = -cellsAround; z <= cellsAround; z++)
                {
                    addQuad(vertices, new Vector3(x * cellSize + 0.25f, 0, z * cellSize + 0.25f),
                        Vector3.UnitZ * tile, Vector3.UnitX * tile);
                }
            }
            floorVertexCount = vertices.Count;

            int[,] boxCells = { { 0, -3 }, { 1, -1 }, { -2, -2 }, { 2, 1 }, { -1, 2 }, { 3, -4 } };
            for (int i = 0; i < boxCells.GetLength(0); i++)
            {
                addBox(vertices, new Vector3(boxCells[i, 0] * cellSize + 4, 0,
                    boxCells[i, 1] * cellSize + 4), 8);
            }
            scene = vertices.ToArray();
        }

        /// <summary>
        /// Two triangles spanning sides a and b from corner; the normal is the cross of a and b.
        /// </summary>
        private void addQuad(List<VertexPositionNormalTexture> vertices, Vector3 corner, Vector3 a,
            Vector3 b)
        {
            Vector3 normal = Vector3.Normalize(Vector3.Cross(a, b));
            Vector3[] points = { corner, corner + a, corner + b, corner + b, corner + a, corner + a + b };
            foreach (Vector3 point in points)
            {
                // No texture is drawn, so the texture coordinate is left at zero.
                vertices.Add(new VertexPositionNormalTexture(point, normal, Vector2.Zero));
            }
        }

        /// <summary>
        /// A cube standing on the floor, with its lowest corner at corner; the bottom is left out.
        /// </summary>
        private void addBox(List<VertexPositionNormalTexture> vertices, Vector3 corner, float size)
        {
            Vector3 x = Vector3.UnitX * size;
            Vector3 y = Vector3.UnitY * size;
            Vector3 z = Vector3.UnitZ * size;
            addQuad(vertices, corner + y, z, x);
            addQuad(vertices, corner + z, x, y);
            addQuad(vertices, corner, y, x);
            addQuad(vertices, corner + x, y, z);
            addQuad(vertices, corner, z, y);
        }

        protected override void Update(GameTime gameTime)
        {
            handleInput(Keyboard.GetState(), GamePad.GetState(PlayerIndex.One));
            camera.update();
            base.Update(gameTime);
        }

        /// <summary>
        /// Applies one frame of input. Keys that start a grid step or switch a setting act only on
        /// the frame they go down; free camera keys act every frame they are held.
        /// </summary>
        internal void handleInput(KeyboardState keys, GamePadState pad)
        {
            if (keys.IsKeyDown(Keys.Escape))
                Exit();
            if (pressed(keys, Keys.C))
                camera.setRestrictedState(!camera.getRestrictedState());
            if (pressed(keys, Keys.F))
                fog.show = !fog.show;
            if (pressed(keys, Keys.D1))
                lighting.lite0Enabled = !lighting.lite0Enabled;
            if (pressed(keys, Keys.D2))
                lighting.lite1Enabled = !lighting.lite1Enabled;
            if (pressed(keys, Keys.D3))
                lighting.lite2Enabled = !lighting.lite2Enabled;

            if (camera.getRestrictedState())
            {
                // A new step waits for the last one to finish, so the camera stays on the grid.
                bool idle = camera.getStillToMove() == 0 && camera.getStillToTurnClockwise() == 0
                    && camera.getStillToTurnCounterClockwise() == 0;
                if (idle && pressed(keys, Keys.Up))
                {
                    camera.setStillToMove(playerDir);
                }
                else if (idle && pressed(keys, Keys.Right))
                {
                    camera.setStillToTurnClockwise();
                    playerDir = (PlayerDirection)(((int)playerDir + 1) % 4);
                }
                else if (idle && pressed(keys, Keys.Left))
                {
                    camera.setStillToTurnCounterClockwise();
                    playerDir = (PlayerDirection)(((int)playerDir + 3) % 4);
                }
            }
            else
            {
                if (keys.IsKeyDown(Keys.W))
                    camera.moveForward();
                if (keys.IsKeyDown(Keys.S))
                    camera.moveBack();
                if (keys.IsKeyDown(Keys.A))
                    camera.strafeLeft();
                if (keys.IsKeyDown(Keys.D))
                    camera.strafeRight();
                if (keys.IsKeyDown(Keys.Q))
                    camera.moveUp();
                if (keys.IsKeyDown(Keys.E))
                    camera.moveDown();
                if (keys.IsKeyDown(Keys.Up))
                    camera.lookUp();
                if (keys.IsKeyDown(Keys.Down))
                    camera.lookDown();
                if (keys.IsKeyDown(Keys.Left))
                    camera.lookLeft();
                if (keys.IsKeyDown(Keys.Right))
                    camera.lookRight();
                if (keys.IsKeyDown(Keys.R))
                    camera.resetCam();

                camera.moveForward(pad.ThumbSticks.Left.Y);
                camera.strafe(pad.ThumbSticks.Left.X);
                camera.lookHorizontal(pad.ThumbSticks.Right.X);
                camera.lookVertical(pad.ThumbSticks.Right.Y);
            }
            previousKeys = keys;
        }

        private bool pressed(KeyboardState keys, Keys key)
        {
            return keys.IsKeyDown(key) && previousKeys.IsKeyUp(key);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(new Color(fog.colour));

            effect.View = camera.getViewMatrix();
            effect.LightingEnabled = true;
            setLight(effect.DirectionalLight0, lighting.lite0Enabled, lighting.lite0Colour,
                lighting.lite0Direction, lighting.lite0SpecularColour);
            setLight(effect.DirectionalLight1, lighting.lite1Enabled, lighting.lite1Colour,
                lighting.lite1Direction, lighting.lite1SpecularColour);
            setLight(effect.DirectionalLight2, lighting.lite2Enabled, lighting.lite2Colour,
                lighting.lite2Direction, lighting.lite2SpecularColour);
            effect.FogEnabled = fog.show;
            effect.FogStart = fog.near;
            effect.FogEnd = fog.far;
            effect.FogColor = fog.colour;

            drawPart(0, floorVertexCount, new Vector3(0.5f, 0.5f, 0.5f));
            drawPart(floorVertexCount, scene.Length - floorVertexCount, new Vector3(0.9f, 0.6f, 0.3f));

            base.Draw(gameTime);
        }

        private void setLight(DirectionalLight light, bool enabled, Vector3 colour, Vector3 direction,
            Vector3 specularColour)
        {
            light.Enabled = enabled;
            light.DiffuseColor = colour;
            light.Direction = direction;
            light.SpecularColor = specularColour;
        }

        /// <summary>
        /// Draws count vertices of the scene from start in one diffuse colour.
        /// </summary>
        private void drawPart(int start, int count, Vector3 colour)
        {
            effect.DiffuseColor = colour;
            foreach (EffectPass pass in effect.CurrentTechnique.Passes)
            {
                pass.Apply();
                GraphicsDevice.DrawUserPrimitives(PrimitiveType.TriangleList, scene, start, count / 3);
            }
        }
    }
}
