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
	/// groupToHide must match one of the six names exactly, case included. Any other string changes
	/// nothing. Only each object's own renderer is toggled, not its children's.
	/// </summary>
	public void showHide (string groupToHide, bool show) {
		if (groupToHide == "area") { 	
			foreach (GameObject ua in area) {
				// Unity's bool test on an object is false for null and for destroyed objects, so
				// both are skipped.
				if ((ua) && (ua.transform.renderer)){
					ua.transform.renderer.enabled = (show);
				}
			}
		}
		if (groupToHide == "water") { 	
			foreach (GameObject ub in water) {
				if ((ub) && (ub.transform.renderer)){
					ub.transform.renderer.enabled = (show);
				}
			}
		}
		if (groupToHide == "querry") { 	
			foreach (GameObject uc in querry) {
				if ((uc) && (uc.transform.renderer)){
					uc.transform.renderer.enabled = (show);
				}
			}
		}
		if (groupToHide == "orchard") { 	
			foreach (GameObject ud in orchard) {
				if ((ud) && (ud.transform.renderer)){
					ud.transform.renderer.enabled = (show);
				}
			}
		}
		if (groupToHide == "orchardroom") { 	
			foreach (GameObject ue in orchardroom) {
				if ((ue) && (ue.transform.renderer)){
					ue.transform.renderer.enabled = (show);
				}
			}
		}
		if (groupToHide == "egg") { 	
			foreach (GameObject uf in egg) {
				if ((uf) && (uf.transform.renderer)){
					uf.transform.renderer.enabled = (show);
				}
			}
		}
	}
}
