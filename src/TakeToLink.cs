/*
 * Parameterless public methods that can be bound to UI buttons: three open fixed web pages and one
 * quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TakeToLink : MonoBehaviour {

	public void TakeToNYPL () {
		Application.OpenURL ("http://digitalcollections.nypl.org/items/510d47da-e6ba-a3d9-e040-e00a18064a99");
	}

	public void TakeToSong () {
		Application.OpenURL ("http://freemusicarchive.org/music/Les_Petits_Chanteurs_de_Montigny/Compilation_classique/14_-_Alma_Redemptoris_Mater_GP_da_Palestrina");
	}

	public void TakeToHorse () {
		Application.OpenURL ("https://www.assetstore.unity3d.com/en/#!/content/16687");
	}

	/// <summary>
	/// Application.Quit does nothing in the editor; it only closes a built player.
	/// </summary>
	public void TakeToQuit () {
		Application.Quit ();
	}
}
