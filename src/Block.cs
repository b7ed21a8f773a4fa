using UnityEngine;

/// <summary>
/// Only a type for Resources.Load, which lets Avoidance, Boss and BossFight spawn the "Block"
/// prefab and place copies.
/// </summary>
public class Block : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }




}
