/*
 * Three small scene helpers. FontEx pairs a font with a minimum screen width. ChangeGUISkin uses
 * FontEx to pick the font for a GUI skin once and then removes its own object. FlagCreator spawns
 * a flag prefab at the object tagged GolfFlag.
 */
using UnityEngine;

#region FontEx
[System.Serializable]
public class FontEx :System.IComparable<FontEx>{

    public Font font;
    public int width;
    #region CompareTo
    public int CompareTo(FontEx other)
    {
        return width.CompareTo(other.width);
    }
    #endregion

    #region getFontEx
    /// <summary>
    /// Sorts the passed array in place by ascending width, then returns the entry with the largest
    /// width not above Screen.width. With widths 640, 1024 and 1920 on a 1280-wide screen it
    /// returns the 1024 entry. It returns null when the array is empty or every width is larger.
    /// </summary>
    public static FontEx getFontEx(FontEx[] fonts)
    {
        
        FontEx font= null;

        int width= Screen.width;

        System.Array.Sort(fonts);

        for(int i= 0; i< fonts.Length; ++i)
        {
            
            if(width >= fonts[i].width )
            {
                font= fonts[i];
            }

        }
        
        return font;


    }
    #endregion
}
#endregion

public class ChangeGUISkin : MonoBehaviour{

	public GUISkin guiSkin0;
    public FontEx[] fonts;

    public void OnGUI(){
		changeGUISkins(guiSkin0);	
        // Destroys the whole GameObject after the first GUI pass, so the skin font is set once.
        Destroy(gameObject);

	}

    private void changeGUISkins( GUISkin gs)
    {

        if (gs == null) return;
        FontEx x= FontEx.getFontEx(fonts);
        if(x!=null)
        {
            gs.font= x.font;
        }
    }
    
}


#region FlagCreator

public class FlagCreator : MonoBehaviour {
	public GameObject flagPrefab;	
	// Use this for initialization
	void Awake () {
		GameObject flagLocation = GameObject.FindWithTag("GolfFlag");
		if (flagLocation && flagPrefab) {
			// Keeps only the marker's yaw, so the flag stands upright even if the marker is
			// tilted.
			Quaternion newOrientation = Quaternion.Euler(0, flagLocation.transform.rotation.eulerAngles.y, 0);
			GameObject flag = Instantiate(flagPrefab, flagLocation.transform.position, newOrientation) 
				as GameObject;
			flag.transform.parent = flagLocation.transform;
		}
	}
	

}
#endregion
