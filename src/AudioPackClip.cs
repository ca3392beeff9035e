/*
 * Editor-creatable asset pairing one audio clip with a loop flag.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Audio/AudioPack")]
public class AudioPackClip : ScriptableObject {
	public AudioClip audioClip;
	public bool loop;
}
