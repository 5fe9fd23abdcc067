/*
 * Winding of three points: clockwise, counterclockwise or collinear.
 */
namespace FarseerPhysics.Common.Decomposition.CDT
{
    public enum Orientation { CW, CCW, Collinear };
}
