// Stand-ins for the gameplay scripts that the level reads (outside code): only the members that
// UIManager calls, kept as the scene's inspector and the game set them.
using UnityEngine;

public class PlayerController : MonoBehaviour {
	public bool Acceleration;
	public bool SimpleControl;
	public bool Active = true;
	public FlightSystem flight;
	public FlightView View;
}

public class FlightSystem : MonoBehaviour {
	public WeaponController WeaponControl;
}

public class FlightView : MonoBehaviour {
	public Camera[] Cameras;
	public int IndexCamera;

	public void SwitchCameras(){
		IndexCamera = (IndexCamera + 1) % Cameras.Length;
	}
}

public class WeaponController : MonoBehaviour {
	public WeaponLauncher[] WeaponLists;
	public int CurrentWeapon;

	public void SwitchWeapon(){
		CurrentWeapon = (CurrentWeapon + 1) % WeaponLists.Length;
	}
}

public class WeaponLauncher : MonoBehaviour {
	public Texture2D Icon;
	public int Ammo;
	public float ReloadingProcess;
	public bool InfinityAmmo;
}

public class DamageManager : MonoBehaviour {
	public int HP;
}

public class GameManager : MonoBehaviour {
	public int Killed;
	public int Score;
}

public class EnemySpawner : MonoBehaviour {
	public int enemyCount;
}

public class ModernIndicator : MonoBehaviour {
}
