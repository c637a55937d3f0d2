/*
 * Draws a Help button at a set x position and height that shows the help object, which starts
 * hidden.
 */
using UnityEngine;

public class HelpInfo : MonoBehaviour 
{

	private bool help;
	public GameObject HelpObj;
	public int LabelW;
	public int SizeGUI;
	// Use this for initialization
	void Start () {
	HelpObj.SetActive(false);	
	}

	void Close()
	{
		HelpObj.SetActive(false);
	}
		
	void OnGUI()
	{
		

			if(GUI.Button(new Rect(LabelW,10,300,SizeGUI), "Help"))
			{
			HelpObj.SetActive(true);
			}

		}
}
