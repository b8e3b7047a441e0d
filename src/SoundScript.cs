/*
 * Plays a knock when this trigger meets an object named "Plane". The volume is the parent's speed
 * capped at 3, then divided by 3, so a speed of 1.5 gives 0.5.
 */
using UnityEngine;

public class SoundScript : MonoBehaviour
{
	public AudioClip knockLight;
	public AudioClip knockHeavy;
	public AudioSource audioSource;
	
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.name == "Plane")
		{
			print("TriggerEnter called. Magnitude: " + transform.parent.gameObject.rigidbody.velocity.magnitude);
			audioSource.volume = Mathf.Min(3, transform.parent.gameObject.rigidbody.velocity.magnitude) / 3;
			audioSource.Play();
		}

		else
		{
			print("Name: " + col.gameObject.name);
		}
	}
}
