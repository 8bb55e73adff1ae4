/*
 * Sizes this GUITexture to cover the same share of the screen as its texture does of a 1280×800
 * page; for example, a 256-pixel-wide texture on a 1920-wide screen gets a 384-pixel inset.
 */
using UnityEngine;

public class GuiTextureResolution : MonoBehaviour 
{
	GUITexture mgui_btn;
	private float GUIPageWidth = 1280;
	private float GUIPageHeight = 800;

	void Start()
	{
		mgui_btn = gameObject.GetComponent<GUITexture>();
		GuiTextureSizer(mgui_btn);
	}
	void GuiTextureSizer(GUITexture guiTexture)
	{
		guiTexture.pixelInset = new Rect(0, 0,
		                                 Screen.width * (guiTexture.texture.width / GUIPageWidth),
		                                 Screen.height * (guiTexture.texture.height / GUIPageHeight));
	}
}
