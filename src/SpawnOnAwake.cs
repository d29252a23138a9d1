using UnityEngine;

public class SpawnOnAwake : MonoBehaviour
{
    public GameObject prefab;
    /// <summary>
    /// Awake runs before any Start in the loaded scene, so this copy of prefab exists by then.
    /// </summary>
    void Awake(){
        Instantiate(prefab);
    }
}
