/*
 * On Awake, for each hole of the selected course, reads the stored star count and hole-in-one flag
 * from PlayerPrefs. It then switches the matching Star, NoStar and HoleInOne children under the
 * GolfCourses object. A hole is skipped if its object or any of those children is missing.
 */
using UnityEngine;

public class DrawLevelStars : MonoBehaviour
{
	void Awake() {
		DrawStars();
	}

	private void DrawStars() {
		GameObject golfCourses = GameObject.Find("GolfCourses");

		if ( golfCourses != null ) {

			for(int h = 1; h <= MiniGolfMundo.NUMBER_OF_LEVELS_PER_COURSE; h++) {
				int stars = PlayerPrefs.GetInt("Hole-Strokes-" + MiniGolfMundo.GetSelectedCourse() + "-" + h, 0);
				int holeInOne = PlayerPrefs.GetInt("Hole-HoleInOne-" + MiniGolfMundo.GetSelectedCourse() + "-" + h, 0);
					
				for(int i = 1; i <= MiniGolfMundo.NUMBER_OF_STARS_PER_LEVEL; i++) {
					// Stars up to the stored value show the lit object and the rest show the empty
					// one; e.g. a stored 2 lights Star1 and Star2 and shows NoStar3.
					bool isStarEnabled = (i <= stars);
					Transform holeObj = golfCourses.transform.Find( h.ToString() );
					if ( holeObj != null ) {
						Transform starObj = holeObj.Find("Star" + i);
						Transform noStarObj = holeObj.Find("NoStar" + i);
						Transform holeInOneObj = holeObj.Find("HoleInOne");
							
						if ( starObj != null && noStarObj != null && holeInOneObj != null ) {
							starObj.gameObject.SetActive( isStarEnabled );
							noStarObj.gameObject.SetActive( ! isStarEnabled );
							holeInOneObj.gameObject.SetActive( holeInOne == 1 );
						}
					}
				}
			}
		}
	}
}
