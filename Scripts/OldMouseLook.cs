using UnityEngine;

/// <summary>
/// The older mouse look; it works as MouseLook does.
/// </summary>
public class OldMouseLook : MouseLook {
}
