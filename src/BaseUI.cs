using UnityEngine;

/// <summary>
/// Plain base of the in-game panels.
/// </summary>
public class BaseUI : MonoBehaviour
{
}
