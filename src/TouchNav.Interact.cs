using UnityEngine;

public partial class TouchNav {
	
	/// <summary>
	/// A short tap touches what the crosshair aims at, within 3 units.
	/// </summary>
	void interactWith() {
		ray = Control.mainCamera.ScreenPointToRay(screenCenter);
		if (Physics.Raycast(ray, out hit, 3) && hit.transform.tag == "Interactive") {
			hit.transform.SendMessage("Touched");
		}
	}
}
