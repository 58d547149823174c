/*
 * Keeps a 3D viewpoint (position, look direction and up vector) and turns it into a view matrix
 * with Matrix.CreateLookAt. initCam must run first: it sets the facing, records the starting pose
 * for resetCam, and fixes the speeds and tick limits. In free mode, callers steer directly through
 * the look, move and strafe methods, and each of these rebuilds the view matrix at once. In
 * restricted mode, setStillToMove and the setStillToTurn methods load tick counters. update() then
 * uses up one step per call, so a grid move or a 90 degree turn is spread over many frames.
 */
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;

namespace Coursework
{
    class Camera
    {
        /// <summary>
        /// Pending ticks of the grid walk and of each turn direction; while a counter is above
        /// zero, update() runs one step and subtracts one.
        /// </summary>
        private float stillToMove = 0 ;
        private float stillToTurnClockwise = 0 ;
        private float stillToTurnCounterClockwise = 0 ;

        private Vector3 camPosition;
        private Vector3 target;
        private Vector3 lookAt;
        private Vector3 up;
        /// <summary>
        /// Starting pose taken by initCam and restored by resetCam.
        /// </summary>
        private Vector3 initialCamPosition;
        private Vector3 initialCamLookAt;
        private Vector3 initialUp;
        
        private Matrix viewMatrix;
        /// <summary>
        /// Per-call step sizes: keyboard looks rotate by a fixed 1/60, pad looks scale the stick
        /// value by 1/30, and each move covers 0.5 units scaled by the direction vector used.
        /// </summary>
        private float camRotationSpeedKeyboard;
        private float camRotationSpeedPad;
        private float camMovementSpeed;


        /// <summary>
        /// Rotation angles in radians queued for applyRotation, which applies them and then sets
        /// them back to zero.
        /// </summary>
        private float camYaw;
        private float camRoll;
        private float camPitch;

        // Does the camera follow the player's grid moves?
        private bool restrictedCam;
        /// <summary>
        /// World axis used by walkForward; set by initCam in restricted mode and by setStillToMove.
        /// </summary>
        private PlayerDirection playerDir;

        // Ticks to move and turn to make 90 degree turn when player moves
        private float stillToMoveLimit;
        private float stillToTurnClockwiseLimit ;
        private float stillToTurnCounterClockwiseLimit;
        private float degreesToTurn;

        /// <summary>
        /// When restricted, the view is forced to the player facing and that facing is kept for
        /// grid walks.
        /// </summary>
        public void initCam(Vector3 initCamPos, Looking look, PlayerDirection facing,
            bool restricted)
        {

            // In restricted mode the requested look is replaced by the player facing, cast between
            // the two enums by underlying value, so the view and the walking direction start
            // aligned.
            if (restricted)
            {
                if (look != (Looking)facing)
                {
                   
                    look = (Looking)facing;
                }
                playerDir = facing;
            }

            camPosition = initCamPos;
            restrictedCam = restricted;
            // setLookAt must run before the starting pose is recorded below, so that resetCam
            // restores this facing.
            setLookAt(look);
            
  

            initialCamLookAt = lookAt;
            initialUp = up;

            initialCamPosition = camPosition;
            target = camPosition + lookAt;

            viewMatrix = Matrix.CreateLookAt(camPosition, target, up);


            camRotationSpeedKeyboard = 1.0f / 60.0f;
            camRotationSpeedPad = 1.0f / 30.0f;
            camMovementSpeed = 1.0f / 2.0f;

            camYaw = 0.0f;
            camRoll = 0.0f;
            camPitch = 0.0f;

            // A walk lasts 16 / 0.5 = 32 ticks of 0.5 units each, covering 16 units; a turn lasts
            // 18 ticks of 90 / 18 = 5 degrees each.
            stillToMoveLimit = 16;
            stillToTurnClockwiseLimit = 18;
            stillToTurnCounterClockwiseLimit = stillToTurnClockwiseLimit;
            //calculate the angle of each turn ticks
            degreesToTurn = 90.0f / stillToTurnCounterClockwiseLimit;
        }

        /// <summary>
        /// Maps the enum to axis-aligned look and up vectors. Looking straight up or down uses
        /// Forward as up, because the up vector must not be parallel to the look direction for
        /// CreateLookAt. Any other value falls back to Forward.
        /// </summary>
        public void setLookAt(Looking look)
        {
            switch (look)
            {
                case Looking.BACK:
                    lookAt = Vector3.Backward;
                    up = Vector3.Up;
                    break;
                case Looking.DOWN:
                    lookAt = Vector3.Down;
                    up = Vector3.Forward;
                    break;
                case Looking.FORWARD:
                    lookAt = Vector3.Forward;
                    up = Vector3.Up;
                    break;
                case Looking.LEFT:
                    lookAt = Vector3.Left;
                    up = Vector3.Up;
                    break;
                case Looking.RIGHT:
                    lookAt = Vector3.Right;
                    up = Vector3.Up;
                    break;
                case Looking.UP:
                    lookAt = Vector3.Up;
                    up = Vector3.Forward;
                    break;
                default:
                      lookAt = Vector3.Forward;
                      up = Vector3.Up;
                    break;
            }    
        
   
        }


        /// <summary>
        /// Called once per frame. The walk and both turns are checked independently, so a walk step
        /// and a turn step can both advance in the same tick.
        /// </summary>
        public void update()
        {

            if (restrictedCam)
            {
                // Player is still to move
                if (stillToMove > 0)
                {
                    walkForward();
                    stillToMove--;
                }
                if (stillToTurnClockwise > 0)
                {
                    turnClockwise();
                    stillToTurnClockwise--;
                }
                if (stillToTurnCounterClockwise > 0)
                {
                    turnCounterClockwise();
                    stillToTurnCounterClockwise--;
                }
            }
            // walkForward and the turns do not touch the view matrix themselves, so it is rebuilt
            // here in every mode.
            updateViewMatrix();

        }

        /// <summary>
        /// Applies queued yaw about world Y, then roll about Z, then pitch about X, to both lookAt
        /// and up. Each angle is zeroed once used, so it is applied only once.
        /// </summary>
        public void applyRotation()
        {
            Matrix cameraRotation = Matrix.CreateFromAxisAngle(Vector3.UnitY, camYaw);
            lookAt = Vector3.Transform(lookAt, cameraRotation);
            up = Vector3.Transform(up, cameraRotation);
            camYaw = 0.0f;

            cameraRotation = Matrix.CreateFromAxisAngle(Vector3.UnitZ, camRoll);
            lookAt = Vector3.Transform(lookAt, cameraRotation);
            up = Vector3.Transform(up, cameraRotation);
            camRoll = 0.0f;

            cameraRotation = Matrix.CreateFromAxisAngle(Vector3.UnitX, camPitch);
            lookAt = Vector3.Transform(lookAt, cameraRotation);
            up = Vector3.Transform(up, cameraRotation);
            camPitch = 0.0f;

            updateViewMatrix();
        }

        /// <summary>
        /// Aims the view at camPosition + lookAt; a pose change becomes visible only after it
        /// passes through here.
        /// </summary>
        public void updateViewMatrix()
        {
            target = camPosition + lookAt;
            viewMatrix = Matrix.CreateLookAt(camPosition, target, up);
        }

        /// <summary>
        /// Vertical look works by nudging the Y component of lookAt rather than through camPitch;
        /// applyRotation then rebuilds the view.
        /// </summary>
        public void lookUp()
        {
            lookAt.Y += camRotationSpeedKeyboard;
            applyRotation();
        }

        public void lookDown()
        {
            lookAt.Y -= camRotationSpeedKeyboard;
            applyRotation();
        }

        public void lookLeft()
        {
            camYaw += camRotationSpeedKeyboard;
            applyRotation();
        }

        public void lookRight()
        {
            camYaw -= camRotationSpeedKeyboard;
            applyRotation();
        }

        /// <summary>
        /// The stick value is negated, so a positive input yaws the same way as lookRight; for
        /// example, an input of 0.5 turns by 0.5 / 30 radians.
        /// </summary>
        public void lookHorizontal(float rotation)
        {
            camYaw -= rotation * camRotationSpeedPad;
            applyRotation();
        }

        public void lookVertical(float rotation)
        {
            lookAt.Y -= rotation * camRotationSpeedPad;
            applyRotation();
        }

        public Matrix getViewMatrix()
        {
            return viewMatrix;
        }

        public Vector3 getLookAt()
        {
            return lookAt;
        }

        public void setRestrictedState(bool state)
        {
            restrictedCam = state;
        }

        public bool getRestrictedState()
        {
            return restrictedCam;
        }

        /// <summary>
        /// Only stores the position; the view matrix catches up at the next update or move.
        /// </summary>
        public void setCamPosition(Vector3 pos)
        {
            camPosition = pos;
        }

        public Vector3 getCamPosition()
        {
            return camPosition;
        }

        /// <summary>
        /// Moves along lookAt, so the step length scales with its length and includes any vertical
        /// component.
        /// </summary>
        public void moveForward()
        {
            camPosition += lookAt * camMovementSpeed;
            updateViewMatrix();
        }

        public void moveBack()
        {
            camPosition -= lookAt * camMovementSpeed;
            updateViewMatrix();
        }

        public void moveForward(float distance)
        {
            camPosition += distance * lookAt * camMovementSpeed;
            updateViewMatrix();
        }

        /// <summary>
        /// Cross(lookAt, up) points to the camera's right, so subtracting it moves left; with
        /// lookAt Forward and up Up, this is the -X direction.
        /// </summary>
        public void strafeLeft()
        {
            camPosition -= Vector3.Cross(lookAt, up) * camMovementSpeed;
            updateViewMatrix();
        }

        public void strafeRight()
        {
            camPosition += Vector3.Cross(lookAt, up) * camMovementSpeed;
            updateViewMatrix();
        }

        public void strafe(float distance)
        {
            camPosition += distance * Vector3.Cross(lookAt, up) * camMovementSpeed;
            updateViewMatrix();
        }

        public void moveUp()
        {
            camPosition += up * camMovementSpeed;
            updateViewMatrix();
        }

        public void moveDown()
        {
            camPosition -= up * camMovementSpeed;
            updateViewMatrix();
        }

        /// <summary>
        /// Does nothing in restricted mode, so a reset cannot pull the camera off the player's grid
        /// position.
        /// </summary>
        public void resetCam()
        {
            if (!restrictedCam)
            {
                camPosition = initialCamPosition;
                lookAt = initialCamLookAt;
                up = initialUp;

                target = camPosition + lookAt;
                viewMatrix = Matrix.CreateLookAt(camPosition, target, up);
            }
        }

        /// <summary>
        /// Steps 0.5 units along a world axis chosen by playerDir, not along lookAt, so the walk
        /// stays on the grid even partway through a turn: NORTH is -Z, EAST +X, SOUTH +Z, WEST -X.
        /// </summary>
        public void walkForward()
        {
            // Get the player direction
            switch (playerDir)
            {
                case PlayerDirection.NORTH:
                    camPosition.Z -= camMovementSpeed;
                    break;
                case PlayerDirection.EAST:
                    camPosition.X += camMovementSpeed;
                    break;
                case PlayerDirection.SOUTH:
                    camPosition.Z += camMovementSpeed;
                    break;
                case PlayerDirection.WEST:
                    camPosition.X -= camMovementSpeed;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Rotates only lookAt, by 5 degrees about the current up; up is the rotation axis, so it
        /// stays unchanged.
        /// </summary>
        public void turnCounterClockwise()
        {
            Matrix cameraRotation = Matrix.CreateFromAxisAngle(up, MathHelper.ToRadians (degreesToTurn));
            lookAt = Vector3.Transform(lookAt, cameraRotation);
        }

        /// <summary>
        /// Same as turnCounterClockwise, with the angle negated.
        /// </summary>
        public void turnClockwise()
        {
            Matrix cameraRotation = Matrix.CreateFromAxisAngle(up, MathHelper.ToRadians(-degreesToTurn));
            lookAt = Vector3.Transform(lookAt, cameraRotation);
        }
        public float getStillToMove()
        {
            return stillToMove;
        }

        public void setStillToMove(PlayerDirection d)
        {
            playerDir = d;
            // Replaces any walk still in progress; 16 / 0.5 gives 32 ticks.
            stillToMove = stillToMoveLimit / camMovementSpeed;
        }

        public float getStillToTurnClockwise()
        {
            return stillToTurnClockwise;
        }

        public float getStillToTurnCounterClockwise()
        {
            return stillToTurnCounterClockwise;
        }

        /// <summary>
        /// Loads 18 ticks, one 5 degree step each, for a 90 degree turn.
        /// </summary>
        public void setStillToTurnClockwise()
        {
            stillToTurnClockwise = stillToTurnClockwiseLimit;
        }

        public void setStillToTurnCounterClockwise()
        {
            stillToTurnCounterClockwise = stillToTurnCounterClockwiseLimit;
        }
    }
}
