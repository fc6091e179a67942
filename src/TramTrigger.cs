using UnityEngine;

public class TramTrigger : MonoBehaviour {

	private GameObject tGO;
	private GameObject arrowFwd;
	private GameObject arrowBck;
		
	/// <summary>
	/// Fires for any collider, not only the player, and uses the arrows found in Start.
	/// </summary>
	public void OnTriggerEnter(Collider collision) {

			Control.TramTrigger = true;
			print("player in");
			// Offset 0.25 selects the highlighted part of the arrow texture.
			arrowFwd.transform.renderer.material.SetTextureOffset("_MainTex", new Vector2(0, 0.25f));
			arrowBck.transform.renderer.material.SetTextureOffset("_MainTex", new Vector2(0, 0.25f));
	
			//trigger arrow for querry tram
			if (Control.querryDrillStatus[6] != 1 ||
			    Control.querryDrillStatus[7] != 1) {
			    	
				if (Control.TramLocation == "Querry") {
					arrowFwd.transform.renderer.material.SetTextureOffset("_MainTex", new Vector2(0, 0));
				}
			}
	}


	public void OnTriggerExit(Collider collision) {
		
		// Leaving while the tram moves keeps the player parented and the arrows lit.
		if (!Control.isTramMoving) {

			Control.TramTrigger = false;
			print("player out");
			arrowFwd.transform.renderer.material.SetTextureOffset("_MainTex", new Vector2(0, 0));
			arrowBck.transform.renderer.material.SetTextureOffset("_MainTex", new Vector2(0, 0));
			
			GameObject player = GameObject.Find("_Player");
			// Detaches the player so the tram no longer carries them.
			player.transform.parent = null;

		}
		
	}
	
	/// <summary>
	/// The arrows are looked up when the component starts.
	/// </summary>
	public void Start(){
	arrowFwd = GameObject.Find("TramArrow001");
	arrowBck = GameObject.Find("TramArrow002");
	}
}
