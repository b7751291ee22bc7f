using UnityEngine;

/// <summary>
/// On the battery "Akumulator". Unlock_Level calls Zebranie when the hero picks it up.
/// </summary>
public class Akumulatorek : MonoBehaviour {

	public void Zebranie () {
		Destroy(gameObject);
	}
}
