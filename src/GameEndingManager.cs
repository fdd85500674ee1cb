using UnityEngine;

/// <summary>
/// The restart, main-menu and next-level buttons. The pause menu shows restart and main menu
/// beside GUIManager's own buttons; once the mission is complete or failed
/// (stats.isMissionStateConfirmed) they show too, with next level when the mission was completed
/// (stats.isLevelConfirmed). A tap on one resets the level state and loads its scene.
/// </summary>
public class GameEndingManager : MonoBehaviour
{
	private GameStatistics stats;

	public GUITexture restartButton;

	public GUITexture mainMenuButton;

	public GUITexture nextLevelButton;

	// Use this for initialization
	void Start()
	{
		stats = GameStatistics.GetInstance("GameEndingManager");

		// Viewport positions left of the pause menu's camera buttons, so no button overlaps
		// GUIManager's. As there, pixelInset starts at 0,0, so the position is the bottom-left
		// corner.
		restartButton.pixelInset = new Rect(0, 0, Screen.width / 8f, Screen.height / 10f);
		restartButton.transform.position = new Vector3(0.05f, 0.8f, restartButton.transform.position.z);

		mainMenuButton.pixelInset = new Rect(0, 0, Screen.width / 8f, Screen.height / 10f);
		mainMenuButton.transform.position = new Vector3(0.05f, 0.6f, mainMenuButton.transform.position.z);

		nextLevelButton.pixelInset = new Rect(0, 0, Screen.width / 8f, Screen.height / 10f);
		nextLevelButton.transform.position = new Vector3(0.05f, 0.4f, nextLevelButton.transform.position.z);

		restartButton.gameObject.SetActive(false);
		mainMenuButton.gameObject.SetActive(false);
		nextLevelButton.gameObject.SetActive(false);
	}

	// Runs after Comunicator's and GUIManager's LateUpdate on the same object, so the level state
	// is reset only once they are done with this frame.
	void LateUpdate()
	{
		// Taps are tested before the buttons are shown, so a button counts only once it has been
		// on screen.
		if (IsPressed(restartButton))
		{
			ResetLevel();
			Application.LoadLevel(Application.loadedLevel);
		}
		else if (IsPressed(nextLevelButton))
		{
			ResetLevel();
			Application.LoadLevel(Application.loadedLevel + 1);
		}
		else if (IsPressed(mainMenuButton))
		{
			ResetLevel();
			Application.LoadLevel("MainMenu");
		}

		// Comunicator sets this when the mission is complete or failed.
		if (stats.isMissionStateConfirmed)
		{
			enablePauseMenuButtons();
			if (stats.isLevelConfirmed)
			{
				nextLevelButton.gameObject.SetActive(true);
			}
		}
	}

	public void enablePauseMenuButtons()
	{
		restartButton.gameObject.SetActive(true);
		mainMenuButton.gameObject.SetActive(true);
	}

	public void disablePauseMenuButtons()
	{
		restartButton.gameObject.SetActive(false);
		mainMenuButton.gameObject.SetActive(false);
	}

	/// <summary>
	/// GUIManager's hit test: the first touch, on release, strictly inside the shown button's
	/// screen rect, made from its viewport position plus its pixelInset size.
	/// </summary>
	bool IsPressed(GUITexture button)
	{
		if (!button.gameObject.activeSelf || Moga_Input.touchCount == 0 || Moga_Input.GetTouch(0).phase != TouchPhase.Ended)
		{
			return false;
		}
		Vector3 corner = stats.currentCamera.ViewportToScreenPoint(button.transform.position);
		Vector2 touch = Moga_Input.GetTouch(0).position;
		return touch.x > corner.x && touch.x < corner.x + button.pixelInset.width
			&& touch.y > corner.y && touch.y < corner.y + button.pixelInset.height;
	}

	void ResetLevel()
	{
		stats.ResetLevelState();
		Time.timeScale = 1;
	}
}
