using UnityEngine;

public class Scroll_background_menu : MonoBehaviour 
{
	private Transform mytransform;
	private float x;

	public GameObject texture;
	public GameObject texture1;

	private float przesuniecie2;
	public float Przesuniecie2 = 100f;

	public Vector3 offset2;
	public float Offset2 = 300f;
	
	private float przesuniecie1;
	public float Przesuniecie1 = 50f;

	public Vector3 offset1;
	public float Offset1 = 150f;

	void Awake ()
	{
		mytransform = transform;	
	}

	void Start () 
	{
		
	}
	
	void Update ()
	{
		x = mytransform.position.x;  //pobranie współrzędnej x obiektu

		if (texture != null)
		{
			offset2 = texture.transform.localPosition;   //pobranie wartości przesunięcia obiektu
			// Each layer moves by its own factor, which gives parallax. With x = 0.5, texture goes
			// to 0.5*100+300 = 350 and texture1 to 0.5*50+150 = 175. Y and z are kept.
			przesuniecie2 = x * Przesuniecie2;           //przesunięcie o ile ma się przemieścić obiekt
			offset2.x = przesuniecie2 + Offset2;         //nowe przesunięcie obiektu na osi x
			texture.transform.localPosition = offset2;   //zastosowanie tego przesunięcia
		}
		if (texture1 != null)
		{
			offset1 = texture1.transform.localPosition; 
			przesuniecie1 = x * Przesuniecie1;          
			offset1.x = przesuniecie1 + Offset1;        
			texture1.transform.localPosition = offset1; 
		}
		
	}
}
