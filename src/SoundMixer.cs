/*
 * Sets the volumes of six ambient sounds each frame from colour maps on the ground below. A ray
 * cast straight down hits a surface on layer 8. The red, green and blue channels of two textures,
 * sampled at the hit's texture coordinate, each drive one source, and some are scaled by the
 * player's height.
 */
using UnityEngine;

public class SoundMixer : MonoBehaviour {
	public bool muteAmbiantSound;
	public GameObject soundMapObject;
	Texture2D TextureMap;
	AudioSource sound1;
	AudioSource sound2;
	AudioSource sound3;
	AudioSource sound4;
	AudioSource sound5;
	AudioSource sound6;
	GameObject player;
	
	public void Start () {
		// soundMapObject needs at least six AudioSource components; they are taken in the order
		// GetComponents returns them.
		var sounds = soundMapObject.GetComponents(typeof(AudioSource));
		sound1 = sounds[0] as AudioSource;
		sound2 = sounds[1] as AudioSource;
		sound3 = sounds[2] as AudioSource;
		sound4 = sounds[3] as AudioSource;
		sound5 = sounds[4] as AudioSource;
		sound6 = sounds[5] as AudioSource;
		
		player = GameObject.Find ("_Player");
		
	}
	
	public void Update () {
		// Construct a ray pointing directly down from this object into the scene
		RaycastHit hit;
		// 1 << 8 is 256, so only layer 8 is hit. textureCoord holds real values only when the hit
		// collider is a MeshCollider.
		const int layerMask = 1 << 8;
		// Check if the ray actually intersected something - this can easily fail
		if (Physics.Raycast(this.transform.position, Vector3.down, out hit,200,layerMask))
		{
			// When muted, the volumes drop to zero.
			if (muteAmbiantSound == false) {
			TextureMap = hit.transform.renderer.material.GetTexture("_SoundMap1") as Texture2D;
			Color SoundLevel = TextureMap.GetPixelBilinear(hit.textureCoord.x, hit.textureCoord.y);
			// At player height 15 the factor is 20/20 + 1.35 = 2.35, so a red value of 0.4 gives
			// 0.94.
			sound1.volume = SoundLevel.r*((player.transform.position.y+5)/20+1.35f);
			sound2.volume = SoundLevel.g*(player.transform.position.y/20 +1);
			sound3.volume = SoundLevel.b;
			
			
			TextureMap = hit.transform.renderer.material.GetTexture("_SoundMap2") as Texture2D;
			SoundLevel = TextureMap.GetPixelBilinear(hit.textureCoord.x, hit.textureCoord.y);
			sound4.volume = SoundLevel.r;
			sound5.volume = SoundLevel.g;
			// The factor is (-y - 2)/20. At y -12 it is 0.5, and at y -2 or above it is zero or
			// negative.
			sound6.volume = SoundLevel.b * (-player.transform.position.y-2)/20;
			
			} else sound1.volume = sound2.volume = sound3.volume = sound4.volume = sound5.volume = sound6.volume = 0;
	}
	}
}
