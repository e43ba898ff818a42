// Stand-in for NGUI, the UI library that the menu is built with, which is not on this machine:
// the two components that the menu reads and switches.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UIPlaySound : MonoBehaviour { }
