using UnityEngine;

public class EasterEgg : MonoBehaviour
{
    void Start()
    {
		
    }

    // Update is called once per frame
    void Update()
    {
		
    }
}
