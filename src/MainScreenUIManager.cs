using UnityEngine;

public class MainScreenUIManager : MonoBehaviour {

	// The sublevel chosen on the main screen; static, so it stays when a level is loaded.
	public static int subLevelSelectedCounter;
}
