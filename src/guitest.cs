using UnityEngine;

public class guitest : MonoBehaviour {
	public Texture btn1;
	
	int selection = 0;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnGUI ()
	{
		GUI.Label(new Rect(10, 10, 100, 20), "yo"+selection);
		// GUI.Button returns true once per click, so each press counts once.
		if(GUI.Button(new Rect(119f, 97f, 100f, 100f), btn1))
	    {
			Clic();
	    }
	}
	
	void Clic ()
	{
		selection +=1;
	}
}
