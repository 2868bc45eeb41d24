/*
 * Runs a one-way tutorial chain of help panels: race, brake, clutch, gear, indicator, then steer.
 * Each hide method acts only when its own step is unfinished and every earlier step is done. It
 * then hides its own panel and shows the next one. The steer panel hides itself 2 seconds later
 * and sets the static helped flag, which other scripts read to unlock controls.
 */
using UnityEngine;

public class Help : MonoBehaviour {

	public GameObject raceHelp;
	public GameObject brakeHelp;
	public GameObject clutchHelp;
	public GameObject gearHelp;
	public GameObject indicatorHelp;
	public GameObject steerHelp;

	bool race;
	bool brake;
	bool clutch;
	bool gear;
	bool indicator;
	bool steer;
	public static bool helped;
	// Use this for initialization
	void Start () {
	
		race=false;
		brake=false;
		clutch=false;
		gear=false;
		indicator=false;
		steer=false;
		// helped is static, so it goes back to false whenever any Help component starts.
		helped=false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void racehelpHide()
	{
		if(!race)
		{
			race=true;
			raceHelp.SetActive(false);
			brakeHelp.SetActive(true);
		}

	}

	public void brakeHelpHide()
	{
		if(!brake && race)
		{
			brake=true;
			brakeHelp.SetActive(false);
			clutchHelp.SetActive(true);
		}
	}
	
	public void clutchHelphide()
	{
		
		if(!clutch && brake &&  race)
		{
			clutch=true;
			clutchHelp.SetActive(false);
			gearHelp.SetActive(true);
		}
	}

	public void gearHrlpHide()
	{
		if(!gear && clutch && brake && race)
		{
			gear=true;
			gearHelp.SetActive(false);
			indicatorHelp.SetActive(true);
		}
	}

	public void indicatorHelpHide()
	{
		if(!indicator && gear && clutch && brake && race)
		{
			indicator=true;

			indicatorHelp.SetActive(false);
			steerHelp.SetActive(true);
			Invoke("steerhelpHide",2.0f);
		
		}
	}
	public void steerhelpHide()
	{
		steerHelp.SetActive(false);
		helped=true;

	}
}
