using UnityEngine;

public class EnemyEnd : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Removes this object 0.5 seconds after it appears, in scaled time.
        Destroy(gameObject, 0.5f);
    }
}
