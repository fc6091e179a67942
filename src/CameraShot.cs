using UnityEngine;
using System.Collections;

/// <summary>
/// On the main camera: captures the screen once the frame is drawn, then brings the menu back.
/// </summary>
public class CameraShot : MonoBehaviour {
	private int shotNumber;
	private GameObject tGO;
	private Renderer[] allRenderers;
	
	public IEnumerator screenShot () {
		yield return new WaitForEndOfFrame();
		// a new name each shot, so an earlier one is never overwritten
		do shotNumber++; while (System.IO.File.Exists("Screenshot" + shotNumber + ".png"));
		Application.CaptureScreenshot("Screenshot" + shotNumber + ".png");
		
		tGO = GameObject.Find("_Menu");
		allRenderers = tGO.GetComponentsInChildren<Renderer>();
		foreach (Renderer rend in allRenderers) rend.enabled = true;
		Control.mainCamera.enabled = false;
		Control.menuCamera.enabled = true;
	}
}
