/*
 * Scales this object's child GUITexture insets and GUIText offsets and fonts from an 800×480
 * layout to the current screen, once at Start.
 */
using UnityEngine;

public class GuiScale : MonoBehaviour {

	int idx ;

	// Scales GUITexture pixel insets and GUIText offsets and font sizes to the screen size
	void Start () {
		float sx = Screen.width / 800f;
		float sy = Screen.height / 480f;

		GUITexture[] textures = gameObject.GetComponentsInChildren<GUITexture>();
		foreach(GUITexture g in textures) {
			float ox = g.pixelInset.x * sx;
			float oy = g.pixelInset.y * sy;
			float w = g.pixelInset.width * sx;
			float h = g.pixelInset.height * sy;
			g.pixelInset = new Rect(ox, oy, w, h);			
		}
		
		GUIText[] texts = gameObject.GetComponentsInChildren<GUIText>();
		foreach(GUIText g in texts) {			
			float px = g.pixelOffset.x * sx;
			float py = g.pixelOffset.y * sy;
			g.pixelOffset = new Vector2(px, py);
			
			// Font size follows the horizontal factor only: at 1600 pixels wide, sx is 2 and a
			// 20-point font becomes 40.
			g.fontSize = Mathf.FloorToInt(g.fontSize * sx);
		}
	}
}
