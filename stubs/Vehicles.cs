// Stand-ins for the engine's standard car scripts that the car prefab carries (not the scripts
// themselves): plain behaviours the level switches on at "Set"; the host's drive command drives.
using UnityEngine;

public class CarController : MonoBehaviour { }
public class CarAudio : MonoBehaviour { }
public class CarUserControl : MonoBehaviour { }
