/*
 * Gives the player a magnet type that Magnet compares against. Toggle flips it and returns this
 * component so calls can be chained.
 */
using UnityEngine;

public class PlayerMagnet : MonoBehaviour, IMagnetable
{
    public Magnet.MagnetType type;

    public Magnet.MagnetType Type { get { return type; } set { type = value; } }

    public PlayerMagnet Toggle()
    {
        Type = Type == Magnet.MagnetType.Negative ? Magnet.MagnetType.Positive : Magnet.MagnetType.Negative;
        return this;
    }
}
