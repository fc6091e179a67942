/*
 * Turns the renderers of named groups of scene objects on or off. The six arrays are public and
 * not filled anywhere here. showHide compares the group name against each of them and sets enabled
 * on each listed object's renderer for the group that matches. ThreadData is a separate holder for
 * a start value, an end value and an index, all set by its constructor.
 */
using UnityEngine;



public class ThreadData
{
    public int start;
    public int end;
	public int threadIndex;
    public ThreadData (int start,int end,int i){
		this.start = start;
		this.end = end;
		this.threadIndex = i;
 	}

}

public class myLOD : MonoBehaviour
{

	public GameObject[] area;
	public GameObject[] water;
	public GameObject[] querry;
	public GameObject[] orchard;
	public GameObject[] orchardroom;
	public GameObject[] egg;
	
	/// <summary>
	/// groupName must match one of the six names exactly, case included. Any other string changes
	/// nothing. Only each object's own renderer is toggled, not its children's.
	/// </summary>
	public void showHide (string groupName, bool show) {
		if (groupName == "area") { 	
			foreach (GameObject go in area) {
				// Unassigned or destroyed entries, and objects without a renderer, are skipped
				// instead of raising an error.
				if ((go) && (go.transform.renderer)){
					go.transform.renderer.enabled = (show);
				}
			}
		}
		if (groupName == "water") { 	
			foreach (GameObject go in water) {
				if ((go) && (go.transform.renderer)){
					go.transform.renderer.enabled = (show);
				}
			}
		}
		if (groupName == "querry") { 	
			foreach (GameObject go in querry) {
				if ((go) && (go.transform.renderer)){
					go.transform.renderer.enabled = (show);
				}
			}
		}
		if (groupName == "orchard") { 	
			foreach (GameObject go in orchard) {
				if ((go) && (go.transform.renderer)){
					go.transform.renderer.enabled = (show);
				}
			}
		}
		if (groupName == "orchardroom") { 	
			foreach (GameObject go in orchardroom) {
				if ((go) && (go.transform.renderer)){
					go.transform.renderer.enabled = (show);
				}
			}
		}
		if (groupName == "egg") { 	
			foreach (GameObject go in egg) {
				if ((go) && (go.transform.renderer)){
					go.transform.renderer.enabled = (show);
				}
			}
		}
	}
}
