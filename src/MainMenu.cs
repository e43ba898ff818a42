using UnityEngine;

/// <summary>
/// Sits on the main camera; UiScripts switches it off during track selection only.
/// </summary>
public class MainMenu : MonoBehaviour
{
}
