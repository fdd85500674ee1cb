using UnityEngine;

/// <summary>
/// The player's plane (tagged "PlayerPlane"). Of its flight code only the engine sound is used
/// here: a looping AudioSource, muted when sound effects are off. GUIManager sets its volume on
/// resume.
/// </summary>
public class Controls : MonoBehaviour
{
	private GameStatistics stats;

	public AudioClip jetSound;

	public AudioSource jetSoundSource;

	void Start()
	{
		stats = GameStatistics.GetInstance("Controls");

		jetSoundSource = gameObject.AddComponent<AudioSource>();
		jetSoundSource.clip = jetSound;
		jetSoundSource.loop = true;
		if (stats.isSoundFxOn)
		{
			jetSoundSource.volume = 1.0f;
		}
		else
		{
			jetSoundSource.volume = 0.0f;
		}
		jetSoundSource.Play();
	}
}
