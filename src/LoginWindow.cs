/*
 * Fills the user name and password fields from PlayerPrefs and, on a login button click, saves
 * both back to PlayerPrefs before calling SdkHandler.Instance.SdkLoginSuccess.
 */
using UnityEngine;

public class LoginWindow : MonoBehaviour {
	public UnityEngine.GameObject loginBtn;
	public UIInput userName;
	
	public UIInput password;
	
	public UITweener uiAnimation;
	/// <summary>
	/// Connection attempt count.
	/// </summary>
	public const int ConnectionRetryCount = 10;
	
	public void Awake() {
		// GetString returns an empty string for a missing key, so both fields start empty on first
		// run.
		userName.text = PlayerPrefs.GetString ("UserName") ?? string.Empty;
		
		password.text = PlayerPrefs.GetString ("Password") ?? string.Empty;
		UIEventListener.Get(loginBtn).onClick += doLogin;
    }
	
	private void doLogin(GameObject sender) {
		PlayerPrefs.SetString ("UserName", userName.text);
		PlayerPrefs.SetString ("Password", password.text);
		SdkHandler.Instance.SdkLoginSuccess();
	}
}
