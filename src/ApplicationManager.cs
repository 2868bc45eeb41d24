using UnityEngine;

/// <summary>
/// This script is responsibe for QUIT button during Poersonalisation Loading Time
/// </summary>
public class ApplicationManager : MonoBehaviour {
	/// <summary>
	/// Hooked to the quit button; Application.Quit has no effect in the editor.
	/// </summary>
	public void Quit(){
		Application.Quit(); 
	}
}
