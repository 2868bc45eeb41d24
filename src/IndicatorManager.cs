/*
 * Connects the right, left and camera UI buttons to the IndicatorControl on this object when it
 * starts.
 */
using UnityEngine;
using System;

public class IndicatorManager : MonoBehaviour {
	private IndicatorControl car;
	public controlButtons buttons;
	// Use this for initialization
	void Start () {
		// Listeners are added, not replaced, so each extra call to MakeRefrences on the same
		// buttons makes every click fire one more time.
		MakeRefrences(this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void MakeRefrences(GameObject Carselected)
	{
		buttons.rightButton.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
		                                                                               {
			// The component is looked up on every click, so it must be on the car by the time of
			// the click, not just when the buttons are connected.
			Carselected.GetComponent<IndicatorControl>().switchRightIndicator();
		});
		
		buttons.leftButton.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
		                                                                              {
			Carselected.GetComponent<IndicatorControl>().switchLeftIndicator();
		});
		
		buttons.camButton.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(()

		                                                                             =>{
			Carselected.GetComponent<IndicatorControl>().camSwitch();
			
			
		})
		;
	}
	[Serializable ]
	public class controlButtons
	{
		public  GameObject rightButton;
		public GameObject leftButton;
		public GameObject camButton;
		
	}
}
