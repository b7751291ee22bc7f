using UnityEngine;

/// <summary>
/// Trigger handler on the astronaut. The Jetpack, Rotate and Rigidbody2D it touches are on this
/// same object.
/// </summary>
public class Unlock_Level : MonoBehaviour {
	
#region zmienne poziomy
	
	private UI_GUI UI;
	private Jetpack Jetpack;

	public 	bool Akumulator;
	public AudioClip zebraniekrysztalka;
	public AudioClip zebranieowoca;

	public AudioClip wjechanie_w_rakiete;
	public AudioClip otwieranie_rakiety;
	public AudioClip Podsumowanie_Sound;
	public AudioClip zebranie_paliwa;

	protected Animator OpenRocket;

	private GameObject Astro;
	
#endregion
	
	void Awake () 
		{
			// Found in Awake, so it is set before any trigger can use it. An object named "UI GUI"
			// must exist.
			UI = GameObject.Find("UI GUI").GetComponent<UI_GUI>(); //Znajduje obecny skrypt
		}
	void Start()
	{
		Astro = Astro_m.Astro_O;
		OpenRocket = GameObject.Find("Rakieta").GetComponent<Animator>(); //Przypina rakiete do Animatora 
	}

	public void Teleport () 
	{
		Astro.GetComponent<Animator>().SetBool("start",false); //Animacja wejscia do rakiety
		Astro.GetComponent<Animator>().SetBool("stop",true); //Animacja wyjscia z rakiety
	}
	
	public void Teleport_Wait () 
	{
		Astro.GetComponent<Animator>().enabled = false; //Animacja czekania
		transform.localScale = new Vector3(2f,2f,2f); //Skaluje Animacje
		Astro.GetComponent<Rigidbody2D>().isKinematic = false; //Właczeni fizyki postaci
	}
	
	void OnTriggerEnter2D (Collider2D other)
	{

//----krysztal ----

	if(other.CompareTag("Krysztal"))
	{
		if(zebraniekrysztalka != null) GetComponent<AudioSource>().PlayOneShot(zebraniekrysztalka);//Dzwiek
		UI.Krysztal (); // dodaje krysztal
		// Disabling the collider keeps one crystal from being counted twice.
		other.GetComponent<BoxCollider2D>().enabled = false; // wylacza Collider po zebraniu
		other.GetComponent<ziuum>().enabled = true; //Uruchamia Efekty Cząsteczkowe
	}
		
//---owoce -----		
	if(other.CompareTag("Owoc"))
	{
		if(zebranieowoca != null) GetComponent<AudioSource>().PlayOneShot(zebranieowoca);
		UI.Owoc (); // dodaje owoc
		other.GetComponent<BoxCollider2D>().enabled = false;
		other.GetComponent<ziuum>().enabled = true;
	} 
		
//---- Paliwo -----			ODWOÓJ DO SKRYPTU Karnister !
		if(other.CompareTag("Fuel"))
	{
		other.GetComponent<Karnister>().Fuel();
	} 
		
//---- Akumulator -----		ODWOÓJ DO SKRYPTU Akumulatorek
		if(other.gameObject.name == "Akumulator")
	{
		other.GetComponent<Akumulatorek>().Zebranie();
		Akumulator = true;
		OpenRocket.SetBool("Otwarcie_rakiety",true);  //Animacja Otwarcia Wrót 
		if(otwieranie_rakiety != null) GetComponent<AudioSource>().PlayOneShot(otwieranie_rakiety);
	}		

//>>>>>>>>>>>>>>>>>>>> Wchodzenie do rakiety <<<<<<<<<<<<<<<<<<<<<<<<<<	
		
		if(other.gameObject.name == "Rakieta")
	{
		
		if(wjechanie_w_rakiete != null) GetComponent<AudioSource>().PlayOneShot(wjechanie_w_rakiete);

		// The level ends only after the Akumulator has been picked up. Before that, touching the
		// rocket only plays a sound.
		if(Akumulator == true)
		{
			// Freezes the astronaut for the summary. The restart buttons in UI_GUI turn these back
			// on.
			GetComponent<Jetpack>().enabled = false;
			GetComponent<Rotate>().enabled = false;
			GetComponent<Rigidbody2D>().isKinematic = true;
			
			UI.Score();
			
			if(Podsumowanie_Sound != null) GetComponent<AudioSource>().PlayOneShot(Podsumowanie_Sound);
		}
	}

}
}
