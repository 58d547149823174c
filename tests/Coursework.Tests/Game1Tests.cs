/*
 * Drives a real Game1 through its internal handleInput and camera, fog and lighting fields, then
 * reads rendered frames back from the back buffer. startGame runs one frame so Initialize and
 * LoadContent have set up the camera, lights, fog and scene before any input arrives.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Coursework.Tests
{
    /// <summary>
    /// Each test runs one real Game1 (a window, so under Xvfb where there is no display); tests in
    /// one class run one at a time.
    /// </summary>
    public class Game1Tests
    {
        /// <summary>
        /// A default state has no keys down.
        /// </summary>
        private static readonly KeyboardState noKeys = new KeyboardState();

        private static Game1 startGame()
        {
            Game1 game = new Game1();
            game.RunOneFrame();
            return game;
        }

        /// <summary>
        /// Sending an empty state first leaves previousKeys with the key up, so the second call
        /// counts as a fresh press whatever came before.
        /// </summary>
        private static void press(Game1 game, Keys key)
        {
            game.handleInput(noKeys, GamePadState.Default);
            game.handleInput(new KeyboardState(key), GamePadState.Default);
        }

        /// <summary>
        /// Updates only the camera, skipping Game1.Update so no real keyboard or pad is read.
        /// </summary>
        private static void tick(Game1 game, int count)
        {
            for (int i = 0; i < count; i++)
                game.camera.update();
        }

        [Fact]
        public void gridKeysTakeANewStepOnlyWhenIdleAndTurnsSetTheNextWalk()
        {
            using Game1 game = startGame();
            Vector3 start = game.camera.getCamPosition();

            press(game, Keys.Up);
            tick(game, 4);
            // With 4 of 32 updates done the camera is not idle, so this Up and the Right below are
            // ignored: 28 updates remain and no turn starts.
            press(game, Keys.Up);
            press(game, Keys.Right);
            Assert.Equal(28, game.camera.getStillToMove());
            Assert.Equal(0, game.camera.getStillToTurnClockwise());
            tick(game, 28);
            // Facing north walks minus Z.
            Assert.Equal(start + new Vector3(0, 0, -16), game.camera.getCamPosition());

            press(game, Keys.Right);
            tick(game, 18);
            press(game, Keys.Up);
            tick(game, 32);
            // Walking after the right turn moves plus X, so the turn also set playerDir to east
            // for the next step.
            Assert.Equal(start + new Vector3(16, 0, -16), game.camera.getCamPosition());
        }

        [Fact]
        public void switchKeysFlipOnceWhenTheyGoDownAndThePadFliesTheFreeCamera()
        {
            using Game1 game = startGame();
            KeyboardState switches = new KeyboardState(Keys.C, Keys.F, Keys.D1);

            game.handleInput(switches, GamePadState.Default);
            // The repeat finds the keys already down in previousKeys, so each setting flips once:
            // camera free, fog off, light 0 off, while light 1 keeps its on state from Initialize.
            game.handleInput(switches, GamePadState.Default);
            Assert.False(game.camera.getRestrictedState());
            Assert.False(game.fog.show);
            Assert.False(game.lighting.lite0Enabled);
            Assert.True(game.lighting.lite1Enabled);

            Vector3 before = game.camera.getCamPosition();
            // A full forward left stick with no keys moves the free camera along its north look,
            // minus Z with no sideways drift.
            game.handleInput(noKeys, new GamePadState(new Vector2(0, 1), Vector2.Zero, 0, 0, new Buttons[0]));
            Vector3 moved = game.camera.getCamPosition() - before;
            Assert.True(moved.Z < 0 && moved.X == 0, $"moved {moved}");
        }

        private static Color[] frame(Game1 game)
        {
            // Runs a whole Update and Draw before copying the pixels.
            game.RunOneFrame();
            PresentationParameters parameters = game.GraphicsDevice.PresentationParameters;
            Color[] pixels = new Color[parameters.BackBufferWidth * parameters.BackBufferHeight];
            game.GraphicsDevice.GetBackBufferData(pixels);
            return pixels;
        }

        [Fact]
        public void drawsTheSceneThroughFogAndLights()
        {
            using Game1 game = startGame();
            Color[] foggy = frame(game);
            Color clear = new Color(game.fog.colour);
            // The screen is cleared to the fog colour, so any other pixel is drawn geometry.
            Assert.Contains(foggy, pixel => pixel != clear);

            game.fog.show = false;
            Color[] clearAir = frame(game);
            Assert.False(foggy.SequenceEqual(clearAir));

            game.lighting.lite0Enabled = false;
            game.lighting.lite1Enabled = false;
            game.lighting.lite2Enabled = false;
            // With all three lights off the lit colours change, so the frame differs.
            Assert.False(clearAir.SequenceEqual(frame(game)));
        }
    }
}
