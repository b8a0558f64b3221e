/*
 * Draws a string from a font's texture inside OnGUI, one glyph quad at a time, without going
 * through GUI.Label. The MonoBehaviour builds a TexturedGUILabel on every OnGUI pass. The
 * constructor does the drawing, walking the string left to right and moving a horizontal cursor
 * forward by each glyph's advance.
 */
using UnityEngine;

public class ExampleOfTexturedGUILabelUsage : MonoBehaviour {
	
	public Font theFont;
	
	void OnGUI() {
		// The object is never kept, because building it is what draws the text, so it has to be
		// rebuilt on every GUI pass.
		TexturedGUILabel label = new TexturedGUILabel(new Rect(20, 100, 400, 110), "This is an OnGUI Textured GUILabel", theFont);
	}
}

class TexturedGUILabel {
	//create a custom 'GUI.Label' that handles a 'Font' gameobject
	
	public TexturedGUILabel(Rect r1, string s, Font f) {
		
		// Of r1, only x and y are used, as the baseline origin; its width and height never clip or
		// wrap the text.
		if(f.material.mainTexture) {
			float dx = 0;
			float dy = 0;
			
			for(int c=0; c<s.Length; c++) {
				char charToDisplay = s[c];
				CharacterInfo charInfo;
				
				if(f.GetCharacterInfo(charToDisplay, out charInfo)) {
					// A glyph whose index is 32 draws nothing and only moves the cursor forward.
					if(charInfo.index==32) {
						dx +=  charInfo.vert.width;
						dx += (charInfo.width - charInfo.vert.width); //space between letter
						continue;
					}
					
					if(charInfo.flipped) {
						Matrix4x4 rot = GUI.matrix;
						// A flipped glyph is stored rotated in the atlas, so the GUI is turned 90
						// degrees about the glyph origin and the quad is drawn with negative size
						// and reversed UVs.
						GUIUtility.RotateAroundPivot(90, new Vector2(r1.x+dx +charInfo.vert.x, r1.y -charInfo.vert.y));
						GUI.DrawTextureWithTexCoords(new Rect(r1.x+dx +charInfo.vert.x, dy + r1.y -charInfo.vert.y, -charInfo.vert.height, -charInfo.vert.width), f.material.mainTexture, new Rect(charInfo.uv.x + charInfo.uv.width, charInfo.uv.y + charInfo.uv.height, -charInfo.uv.width, -charInfo.uv.height));
						
						// Restoring the saved matrix keeps the rotation from carrying over to
						// later glyphs and the rest of the GUI.
						GUI.matrix = rot;
					}
					else  {
						GUI.DrawTextureWithTexCoords(new Rect(r1.x+dx +charInfo.vert.x, dy + r1.y -charInfo.vert.y, charInfo.vert.width, -charInfo.vert.height), f.material.mainTexture, charInfo.uv);
					}
					
					// The two additions sum to charInfo.width; for example, vert.width 8 and width
					// 10 move dx by 10.
					dx += charInfo.vert.width;
					dx += (charInfo.width - charInfo.vert.width); //space between letter
				}
			}
		}
	}
}
