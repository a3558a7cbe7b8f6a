/*
 * Opens the address held in andoidURL whenever the object receives OnClick.
 */
using UnityEngine;

public class OpenUrl : MonoBehaviour
{
    public string andoidURL;

	void Awake ()
    {
	}

    void OnClick()
    {
        Application.OpenURL(andoidURL);
    }
}
