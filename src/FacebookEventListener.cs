using UnityEngine;

/// <summary>
/// Facebook plugin events; sharing sets isShare when a share is asked for.
/// </summary>
public class FacebookEventListener : MonoBehaviour {

	public static bool isShare = false;
}
