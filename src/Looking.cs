namespace Coursework
{
    /// <summary>
    /// Directions the camera can be set to look; the first four line up with PlayerDirection.
    /// </summary>
    enum Looking
    {
        FORWARD,
        RIGHT,
        BACK,
        LEFT,
        UP,
        DOWN
    }
}
