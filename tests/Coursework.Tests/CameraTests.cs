/*
 * Checks the camera alone, without a game or window: a restricted camera walking one grid cell and
 * turning a quarter, then a free camera moving, looking and resetting. Each check builds a fresh
 * Camera through initCam from the shared start point and compares positions with start plus an
 * expected offset.
 */
using Microsoft.Xna.Framework;
using Xunit;

namespace Coursework.Tests
{
    public class CameraTests
    {
        /// <summary>
        /// Middle of the origin cell at eye height, the same start Game1 gives the camera (cellSize
        /// / 2 and eyeHeight).
        /// </summary>
        private static readonly Vector3 start = new Vector3(8, 5, 8);

        /// <summary>
        /// Turned look vectors carry float rounding, so they are compared within a thousandth of a
        /// unit instead of exactly.
        /// </summary>
        private static void assertNear(Vector3 expected, Vector3 actual)
        {
            Assert.True(Vector3.Distance(expected, actual) < 0.001f, $"expected {expected}, got {actual}");
        }

        [Fact]
        public void gridWalkCoversOneCellThenStopsAndTurnEndsAQuarterClockwise()
        {
            Camera camera = new Camera();
            camera.initCam(start, Looking.FORWARD, PlayerDirection.NORTH, true);

            camera.setStillToMove(PlayerDirection.EAST);
            // 32 updates at half a unit each cover the 16 unit cell; the extra update after it
            // shows the step has ended and the camera stays put.
            for (int i = 0; i < 32; i++)
                camera.update();
            Assert.Equal(start + new Vector3(16, 0, 0), camera.getCamPosition());
            camera.update();
            Assert.Equal(start + new Vector3(16, 0, 0), camera.getCamPosition());

            camera.setStillToTurnClockwise();
            // 18 updates are expected to finish a quarter turn, ending on Right (east) from
            // Forward (north, minus Z).
            for (int i = 0; i < 18; i++)
                camera.update();
            assertNear(Vector3.Right, camera.getLookAt());

            // A restricted start looks and walks the way the player faces.
            Camera facingEast = new Camera();
            facingEast.initCam(start, Looking.FORWARD, PlayerDirection.EAST, true);
            Assert.Equal(Vector3.Right, facingEast.getLookAt());
            // One walkForward is half a unit, one grid update's share of a cell.
            facingEast.walkForward();
            Assert.Equal(start + new Vector3(0.5f, 0, 0), facingEast.getCamPosition());
        }

        [Fact]
        public void freeCameraMovesAndLooksAsNamedAndResetsOnlyWhenFree()
        {
            Camera camera = new Camera();
            camera.initCam(start, Looking.FORWARD, PlayerDirection.NORTH, false);

            camera.moveForward();
            camera.strafeRight();
            camera.moveUp();
            // Forward is minus Z, strafe right plus X and up plus Y, each half a unit.
            Assert.Equal(start + new Vector3(0.5f, 0.5f, -0.5f), camera.getCamPosition());
            camera.lookRight();
            camera.lookUp();
            // Only the signs are checked, since the angle per look key is not pinned here.
            Assert.True(camera.getLookAt().X > 0 && camera.getLookAt().Y > 0);

            camera.resetCam();
            Assert.Equal(start, camera.getCamPosition());
            Assert.Equal(Vector3.Forward, camera.getLookAt());

            // Once restricted, resetCam leaves the camera where it is, so the forward move
            // survives.
            camera.setRestrictedState(true);
            camera.moveForward();
            camera.resetCam();
            Assert.Equal(start + new Vector3(0, 0, -0.5f), camera.getCamPosition());
        }
    }
}
