/*
 * Draws a set of texture buttons for a menu screen using Unity's immediate-mode GUI. Start turns
 * each button's fractional corner offsets into pixel rectangles once, from the screen size at that
 * moment. Each OnGUI pass then draws every button, showing its pressed texture while the mouse
 * pointer lies inside its rectangle. The exit, sound and facebook buttons are drawn tilted by
 * rotating the GUI matrix around each button's centre and then rotating it back.
 */
using UnityEngine;

public class MenuButtons : MonoBehaviour {

	public Texture playIdle;
	public Texture playPressed;
	private Rect playRect;

	public Texture twitterIdle;
	public Texture twitterPressed;
	private Rect twitterRect;
		
	public Texture facebookIdle;
	public Texture facebookPressed;
	private Rect facebookRect;

	public Texture soundIdle;
	public Texture soundPressed;
	public Texture muteIdle;
	public Texture mutePressed;
	private Rect soundRect;

	public Texture exitIdle;
	public Texture exitPressed;
	private Rect exitRect;

	private bool mute;


	/// <summary>
	/// Fractional position of the play button's top-left corner, where 0 is the left or top screen
	/// edge and 1 is the right or bottom edge.
	/// </summary>
	public float playOffsetX = 0.5f;
	public float playOffsetY = 0.6f;
	
	/// <summary>
	/// Fractional position of the opposite corner; Start uses the absolute difference from the
	/// first corner as the size, so with equal defaults the rectangle has zero width and height.
	/// </summary>
	public float playOffsetX2 = 0.5f;
	public float playOffsetY2 = 0.6f;

	public float playSize = 0.8f;


	public float twitterOffsetX = 0.2f;
	public float twitterOffsetY = 0.1f;
	
	public float twitterOffsetX2 = 0.2f;
	public float twitterOffsetY2 = 0.1f;
	
	public float twitterSize = 1f;
	

	public float facebookOffsetX = 0.1f;
	public float facebookOffsetY = 0.1f;
	
	public float facebookOffsetX2 = 0.1f;
	public float facebookOffsetY2 = 0.1f;
	
	public float facebookSize = 1f;


	public float soundOffsetX = 0.1f;
	public float soundOffsetY = 0.9f;
	
	public float soundOffsetX2 = 0.1f;
	public float soundOffsetY2 = 0.9f;
	
	public float soundSize = 1f;

	public float exitOffsetX = 0.5f;
	public float exitOffsetY = 0.5f;
	
	public float exitOffsetX2 = 0.5f;
	public float exitOffsetY2 = 0.5f;
	
	public float exitSize = 1f;

	/// <summary>
	/// Screen size is read only here, so the rectangles keep their pixel values if the screen size
	/// changes later. For example, on an 800-pixel-wide screen, playOffsetX 0.5 and playOffsetX2
	/// 0.6 give x = 400 and width = |400 - 480| = 80.
	/// </summary>
	void Start () {
		soundRect = new Rect(Screen.width * soundOffsetX, Screen.height * soundOffsetY, Mathf.Abs(Screen.width * soundOffsetX - Screen.width * soundOffsetX2), Mathf.Abs(Screen.height * soundOffsetY - Screen.height * soundOffsetY2));
		exitRect = new Rect(Screen.width * exitOffsetX, Screen.height * exitOffsetY, Mathf.Abs(Screen.width * exitOffsetX - Screen.width * exitOffsetX2), Mathf.Abs(Screen.height * exitOffsetY - Screen.height * exitOffsetY2));
		playRect = new Rect(Screen.width * playOffsetX, Screen.height * playOffsetY, Mathf.Abs(Screen.width * playOffsetX - Screen.width * playOffsetX2), Mathf.Abs(Screen.height * playOffsetY - Screen.height * playOffsetY2));
		facebookRect = new Rect(Screen.width * facebookOffsetX, Screen.height * facebookOffsetY, Mathf.Abs(Screen.width * facebookOffsetX - Screen.width * facebookOffsetX2), Mathf.Abs(Screen.height * facebookOffsetY - Screen.height * facebookOffsetY2));
		twitterRect = new Rect(Screen.width * twitterOffsetX, Screen.height * twitterOffsetY, Mathf.Abs(Screen.width * twitterOffsetX - Screen.width * twitterOffsetX2), Mathf.Abs(Screen.height * twitterOffsetY - Screen.height * twitterOffsetY2));
	}
	
	/// <summary>
	/// Builds a rectangle centred on a fractional screen point and sized to the texture scaled by
	/// size. With an 800-pixel screen, offsetX 0.5, a 100-pixel texture and size 0.8, the width is
	/// 80 and x is 400 - 40 = 360. A null texture throws when its width is read.
	/// </summary>
	Rect createRect(float offsetX, float offsetY, float size, Texture textureTemp){

		Rect rectTemp = new Rect(Screen.width * offsetX - textureTemp.width*size/2, Screen.height * offsetY - textureTemp.height*size/2, textureTemp.width * size, textureTemp.height * size);
		return rectTemp;
	}
	
	void Update () {

	}
	
	/// <summary>
	/// Hover is tested against each rectangle as computed in Start, and the matching texture is
	/// chosen again on every GUI event.
	/// </summary>
	void OnGUI () {
	if (playRect.Contains(Event.current.mousePosition))
			GUI.DrawTexture(playRect, playPressed);
		else
			GUI.DrawTexture(playRect, playIdle);

		// RotateAroundPivot changes GUI.matrix for everything drawn afterwards. The opposite
		// rotation after each tilted button has to follow it, or every later button would be
		// tilted by the combined angle.
		GUIUtility.RotateAroundPivot(20, exitRect.center);
		if (exitRect.Contains(Event.current.mousePosition))
			GUI.DrawTexture(exitRect, exitPressed);
		else
			GUI.DrawTexture(exitRect, exitIdle);
		GUIUtility.RotateAroundPivot(-20, exitRect.center);

		GUIUtility.RotateAroundPivot(-20, soundRect.center);
		if (soundRect.Contains(Event.current.mousePosition))
			GUI.DrawTexture(soundRect, soundPressed);
		else
			GUI.DrawTexture(soundRect, soundIdle);
		GUIUtility.RotateAroundPivot(20, soundRect.center);

		GUIUtility.RotateAroundPivot(-20, facebookRect.center);
		if (facebookRect.Contains(Event.current.mousePosition))
			GUI.DrawTexture(facebookRect, facebookPressed);
		else
			GUI.DrawTexture(facebookRect, facebookIdle);
		GUIUtility.RotateAroundPivot(20, facebookRect.center);

	// The twitter button is drawn after all the rotations have been undone, so it is drawn
	// upright.
	if (twitterRect.Contains(Event.current.mousePosition))
			GUI.DrawTexture(twitterRect, twitterPressed);
		else
			GUI.DrawTexture(twitterRect, twitterIdle);
	}
}
