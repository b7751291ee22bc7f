/*
 * Spins this object around its own local axes each frame, at PredkoscX, PredkoscY and PredkoscZ
 * degrees per second.
 */
using UnityEngine;

public class ObjectRotate : MonoBehaviour {
    public float PredkoscX;
    public float PredkoscY;
    public float PredkoscZ;
    
    void Start () {
	
	}

    void Update()
    {
        transform.Rotate(PredkoscX * Time.deltaTime, PredkoscY * Time.deltaTime, PredkoscZ * Time.deltaTime, Space.Self);
    }
}
