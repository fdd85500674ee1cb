using UnityEngine;

/// <summary>
/// Hides the HUD for the nuke cinematic: while enabled (Comunicator enables it when the nuke camera
/// starts) every shown GUITexture and GUIText in the scene is switched off, until the mission is
/// over. What the scripts switch on at the end (the mission-complete text, the end-of-mission
/// buttons) shows again. The scene adds it disabled.
/// </summary>
public class HideEverything : MonoBehaviour
{
	private GameStatistics stats;

	void OnEnable()
	{
		stats = GameStatistics.GetInstance("HideEverything");
		Hide();
	}

	// Comunicator and GUIManager switch the HUD texts and the pause button back on every frame
	// while the controls show; this runs after them on the same object, so the blast stays alone.
	void LateUpdate()
	{
		if (!stats.isMissionStateConfirmed)
		{
			Hide();
		}
	}

	void Hide()
	{
		foreach (GUITexture guiTexture in FindObjectsOfType<GUITexture>())
		{
			guiTexture.enabled = false;
		}
		foreach (GUIText guiText in FindObjectsOfType<GUIText>())
		{
			guiText.enabled = false;
		}
	}
}
