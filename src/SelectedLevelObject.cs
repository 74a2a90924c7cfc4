using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds per-level references set in the Inspector; the script itself runs no logic.
/// </summary>
public class SelectedLevelObject : MonoBehaviour
{
	public List<GameObject> _gameObjectAccordingLevel;
	public Texture _terrinTex;
	public Terrain _myTerrin;

	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
	}
}
