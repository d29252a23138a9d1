using UnityEngine;

public class Daldetra : MonoBehaviour
{
    public GameObject sal;
    /// <summary>
    /// Awake runs before any Start in the loaded scene, so this copy of sal exists by then.
    /// </summary>
    void Awake(){
        Instantiate(sal);
    }
}
