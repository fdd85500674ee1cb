using UnityEngine;

/// <summary>
/// Hides the HUD for the nuke cinematic: when enabled (Comunicator does it when the nuke camera
/// starts) every GUITexture and GUIText in the scene is switched off once. What the scripts
/// switch on afterwards shows again. The scene adds it disabled.
/// </summary>
public class HideEverything : MonoBehaviour
{
	void OnEnable()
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
