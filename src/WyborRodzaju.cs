/*
 * Marks an object with its gameplay category, read from typeOfThisObject.
 */
using UnityEngine;

public class WyborRodzaju : MonoBehaviour {
	public enum ObjectTypes { Enemy, Krysztal, Owoc , Akumalator, Rakieta ,Kolec}
	public ObjectTypes typeOfThisObject;
}
