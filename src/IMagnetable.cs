using UnityEngine;

/// <summary>
/// Anything a Magnet pulls or pushes by its type.
/// </summary>
public interface IMagnetable
{
    Magnet.MagnetType Type { get; }
}
