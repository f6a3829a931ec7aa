/*
 * Checks the ParticleSystem every 0.5 s after enable and destroys the object once it and its
 * children have no live particles.
 */
using UnityEngine;
using System.Collections;

public class Destroy_Particle : MonoBehaviour {

	void OnEnable () {
		StartCoroutine("CheckIfAlive");
	}
	
	IEnumerator CheckIfAlive () {
		while(true) {
			yield return new WaitForSeconds(0.5f);
			if(!GetComponent<ParticleSystem>().IsAlive(true)) {
				Destroy(gameObject);
				break;
			}
		}
	}

}
