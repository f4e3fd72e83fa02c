using UnityEngine;

/// <summary>
/// The truck's sound; the mission only fetches it.
/// </summary>
public class SoundController : MonoBehaviour {
}
