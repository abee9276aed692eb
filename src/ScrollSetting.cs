/*
 * While ScrollUp is set, cycles the GUI texture through the first three entries, one per frame.
 */
using UnityEngine;
public class ScrollSetting : MonoBehaviour {
	public Texture[] texture;
	private int i;
	public static bool ScrollUp = false;
	
	void Update()
	{
		if (ScrollUp)
		{
			i++;
			if (i==3)
			{
				i=0;
			}
		}
	}
	void OnGUI()
	{
		guiTexture.texture=texture[i];
	} 
}
