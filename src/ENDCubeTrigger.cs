/*
 * When any collider enters, the player is frozen and moved aside, the main camera gives way to the
 * end camera, and TBC's colour alpha rises from 0 to 1 over about one second. Start makes TBC
 * transparent first.
 */
using UnityEngine;
using System.Collections;

public class ENDCubeTrigger : MonoBehaviour {

	public GameObject TBC;
	
	public void Start () {
		TBC.transform.renderer.material.SetColor("_Color", new Color(1, 1, 1, 0));
	}
	
	public IEnumerator OnTriggerEnter(Collider collision) {
			
			Control.playerMovmentDisabled = true;
			Control.mainCamera.enabled = false;
			Control.endCamera.enabled = true;
			Control.player.transform.position = new Vector3(-20, -20, -80);
			
			float t = 0;
             
             while( t <= 1 ) {
                  t += Time.deltaTime;
                  TBC.transform.renderer.material.SetColor("_Color", new Color(1, 1, 1, t));
                  yield return null;
              }
}
	
}
