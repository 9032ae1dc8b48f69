using UnityEngine;

public class PlayAudioAtPos : MonoBehaviour
{
	/// <summary>
	/// Plays the clip from a new object at that position.
	/// </summary>
	public static AudioSource PlayClipAt (AudioClip clip, Vector3 position, float volume, float minPitch, float maxPitch, float spatialBlend, float maxDistance)
	{
		GameObject audioObj = new GameObject ("One shot audio");
		audioObj.transform.position = position;
		AudioSource source = audioObj.AddComponent<AudioSource> ();
		source.clip = clip;
		source.Play ();
		return source;
	}
}
