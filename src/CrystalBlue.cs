using UnityEngine;

[System.Serializable]
public class CrystalBlue : MonoBehaviour {
	/// <summary>
	/// crystalNumber is only stored here; no touch handling is shown for this class.
	/// </summary>
	public int crystalNumber;
}
