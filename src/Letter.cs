/*
 * Holds a text string and one object reference, with no behaviour.
 */
using UnityEngine;

[System.Serializable]
public class Letter : MonoBehaviour {
	public string letterText;
	public GameObject tGO;
}
