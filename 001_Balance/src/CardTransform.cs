/*
 * Holds a card's battlefield position, speed, half width and facing, plus a point-in-box test.
 */
using UnityEngine;
using Object = System.Object;
using NetworkProtocol;
using Balance;

public class CardTransform
{
    class Log : LogModule<LogModuleConfigs.Battle> { }

    public Balance.Card card;
    public double halfWidth;

    public Vector speed;
    public Vector position;

    public bool lookForward;

    public int line { get { return (int)position.x; } }

    /// <summary>
    /// The box spans halfWidth each side and half the card height, and points on an edge count as
    /// inside.
    /// </summary>
    public bool IsIntersect(Vector p)
    {
        if (
            p.x < position.x - halfWidth || p.x > position.x + halfWidth ||
            p.y < position.y - B.battleSettings.cardHeight / 2 || p.y > position.y + B.battleSettings.cardHeight / 2)
            return false;
        return true;
    }

    public override string ToString()
    {
        return string.Format("[{0}]", position);
    }
}
