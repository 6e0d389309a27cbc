using UnityEngine;

/// <summary>
/// The buy popup of a picker. The picker records the price in BIKECost before opening it.
/// </summary>
public class buyPopUP : MonoBehaviour {

	public static int BIKECost;

}
