/*
 * Handles the paint screen for body and rims. Each of the two renderers cycles through Gloss,
 * Matte and Chrome, and the choice is saved per vehicle in PlayerPrefs under keys suffixed with
 * PrefNo. A rain bump map toggled by UseRain stays in step with a global PlayerPrefs flag. Start
 * restores the saved styles and rain state onto the shared materials. The > buttons advance a
 * style and apply its shader and glossiness at once, and BACK saves both styles and returns
 * control to MainMenu. Update keeps the paint holder visible only while PaintGUI is true.
 */
using UnityEngine;

public class PaintScript : MonoBehaviour {

public int AllMoney;

	/// <summary>
	/// Pixel layout: BodyRow and RimRow are the y of the two rows, lw is the label x, sh is the
	/// label width, lh is the label height, and sw is the x of the &gt; buttons.
	/// </summary>
	int BodyRow = 133,sw = 220,sh = 192,lw = 20,lh = 40, v2 = 90,NextButtonWidth = 44;
	int RimRow = 191;
	public GUISkin theSkin;
public bool PaintGUI;
public MainMenu MainMenuScript;
public Shader shader1;
public Shader shader2;
public Shader shader3;
public string ElementName;
public string CurrentShaderName;
	public string CurrentSettingNameRim;
public string CurrentSettingName;
	public string CurrentStyleName,CurrentStyleName2;
	public int ColorStyleVal,ColorStyleVal2;
	string CurrentColPrefRim = "colprefz";
string CurrentColPref = "colprefaw";
public string PrefNo;
public GameObject PaintHolder;
public Renderer renderer,renderer2;
		public bool UseRain;
		public int RainFilterCheck;
		public Texture rainNorm;
		public Texture noBumpMap;
		public bool AssignedRain;
		
		// Use this for initialization
		void Awake ()
		{
			// Each vehicle gets its own style keys; for example, PrefNo "3" makes "colprefaw3" for
			// the body and "colprefz3" for the rims.
			CurrentColPref = CurrentColPref + PrefNo;
			CurrentColPrefRim =	CurrentColPrefRim + PrefNo;
			}
void Start () 
		{
		AssignedRain = false;
		RainFilterCheck = PlayerPrefs.GetInt("RainFilterChecker");
		AllMoney = PlayerPrefs.GetInt("Money");
		PaintGUI = false;

				if(PaintGUI == false)
		{
		PaintHolder.SetActive(false);
		}
		// Missing keys default to 1, so a vehicle with nothing saved starts as Gloss on both body
		// and rims.
		ColorStyleVal = PlayerPrefs.GetInt(CurrentColPref,1);
		ColorStyleVal2 = PlayerPrefs.GetInt(CurrentColPrefRim,1);

		// Styles 1 and 2 both use Standard and differ only in _Glossiness, 0.797 versus 0. Style 3
		// switches to the reflective bumped shader and does not set glossiness.
		shader3 = Shader.Find("Reflective/Bumped Diffuse");
		shader2 = Shader.Find("Standard");
			shader1 = Shader.Find("Standard");

			// Restoring saved rain sets the texture on both materials and marks it assigned, so
			// Update will not reapply it.
			if(RainFilterCheck == 1)
			{
			renderer.sharedMaterial.SetTexture("_BumpMap",rainNorm);
			renderer2.sharedMaterial.SetTexture("_BumpMap",rainNorm);
			AssignedRain = true;
				UseRain = true;
			}
		else
		{
			AssignedRain = false;
				UseRain = false;
		}
			// Changes go to sharedMaterial, so they reach every renderer using that material
			// asset. A stored value outside 1 to 3 matches no branch and leaves the shader as it
			// was.
			if(ColorStyleVal == 1)
		{
			renderer.sharedMaterial.shader = shader1;
		CurrentSettingName = "_Color";
			renderer.sharedMaterial.GetFloat("_Glossiness");
			renderer.sharedMaterial.SetFloat("_Glossiness",0.797f);
		CurrentStyleName = "Gloss";
		}
			if(ColorStyleVal == 2)
		{
			renderer.sharedMaterial.shader = shader2;
		CurrentSettingName = "_Color";
			renderer.sharedMaterial.GetFloat("_Glossiness");
			renderer.sharedMaterial.SetFloat("_Glossiness",0f);
		CurrentStyleName = "Matte";
		}
			if(ColorStyleVal == 3)
		{
			renderer.sharedMaterial.shader = shader3;
		CurrentSettingName = "_Color";
		CurrentStyleName = "Chrome";
		}
			if(ColorStyleVal2 == 1)
			{
				renderer2.sharedMaterial.shader = shader1;
				CurrentSettingNameRim = "_Color";
				renderer2.sharedMaterial.GetFloat("_Glossiness");
				renderer2.sharedMaterial.SetFloat("_Glossiness",0.797f);
				CurrentStyleName2 = "Gloss";
			}
			if(ColorStyleVal2 == 2)
			{
				renderer2.sharedMaterial.shader = shader2;
				CurrentSettingNameRim = "_Color";
				renderer2.sharedMaterial.GetFloat("_Glossiness");
				renderer2.sharedMaterial.SetFloat("_Glossiness",0f);
				CurrentStyleName2 = "Matte";
			}
			if(ColorStyleVal2 == 3)
			{
				renderer2.sharedMaterial.shader = shader3;
				CurrentSettingNameRim = "_Color";
				CurrentStyleName2 = "Chrome";
			}

	}

/// <summary>
/// Saves both styles, hides the paint holder and hands the menu back; MainMenu must be on this same
/// GameObject.
/// </summary>
void Back()
{
			PlayerPrefs.SetInt(CurrentColPref,ColorStyleVal);
			PlayerPrefs.SetInt(CurrentColPrefRim,ColorStyleVal2);
PaintGUI = false;
		PaintHolder.SetActive(false);
MainMenuScript = this.GetComponent<MainMenu>();
MainMenuScript.MenuGUI = true;
}

	void Update()
	{
		if(PaintGUI == true)
		{
			PaintHolder.SetActive(true);
		}

		else
		{
			PaintHolder.SetActive(false);
		}

		// AssignedRain records which bump map is on the materials. The texture and the flag are
		// rewritten only when UseRain changes, not every frame.
		if(UseRain == true && AssignedRain == false)
		{
			assignrain();
			AssignedRain = true;
		}

		if(UseRain == false && AssignedRain == true)
		{
			Removerain();
			AssignedRain = false;
		}
	}

	/// <summary>
	/// The rain flag is global, not per vehicle; rainNorm goes onto both body and rim materials.
	/// </summary>
	void assignrain()
	{
		RainFilterCheck = 1;
		PlayerPrefs.SetInt("RainFilterChecker",RainFilterCheck);
		
		renderer.sharedMaterial.SetTexture("_BumpMap",rainNorm);
		renderer2.sharedMaterial.SetTexture("_BumpMap",rainNorm);
	}

	/// <summary>
	/// Clears the global flag and puts noBumpMap on both materials.
	/// </summary>
	void Removerain()
	{
		RainFilterCheck = 0;
		PlayerPrefs.SetInt("RainFilterChecker",RainFilterCheck);
		
		renderer.sharedMaterial.SetTexture("_BumpMap",noBumpMap);
		renderer2.sharedMaterial.SetTexture("_BumpMap",noBumpMap);
					
	}
void OnGUI()
{GUI.skin = theSkin;

	if(PaintGUI == true)
	{
		if(GUI.Button(new Rect(30,10,80,30),"BACK"))
		{ 
			PlayerPrefs.SetInt(CurrentColPref,ColorStyleVal);
			PlayerPrefs.SetInt(CurrentColPrefRim,ColorStyleVal2);
			Back ();
		}
		// Shows the balance read in Start; it is not refreshed while this screen is open.
		GUI.Box(new Rect(700,10,170,30),"BANK $" + AllMoney);
		GUI.Box(new Rect(lw,BodyRow,sh,lh), "Body: " + CurrentStyleName);
		GUI.Box(new Rect(lw,RimRow,sh,lh), "Rims: " + CurrentStyleName2);
		// The body style cycles 1 to 2 to 3 and back to 1, so Chrome wraps to Gloss. The change
		// shows at once but is saved only on BACK.
		if(GUI.Button(new Rect(sw,BodyRow,NextButtonWidth,40),">"))
		{
		

				if(ColorStyleVal == 3)
				{ ColorStyleVal = 1;}
				else
				{ColorStyleVal = ColorStyleVal + 1;}

				if(ColorStyleVal == 1)
				{
					renderer.sharedMaterial.shader = shader1;
					CurrentSettingName = "_Color";
					renderer.sharedMaterial.GetFloat("_Glossiness");
					renderer.sharedMaterial.SetFloat("_Glossiness",0.797f);
					CurrentStyleName = "Gloss";
				}
				if(ColorStyleVal == 2)
				{
					renderer.sharedMaterial.shader = shader2;
					CurrentSettingName = "_Color";
					renderer.sharedMaterial.GetFloat("_Glossiness");
					renderer.sharedMaterial.SetFloat("_Glossiness",0f);
					CurrentStyleName = "Matte";
				}
				if(ColorStyleVal == 3)
				{
					renderer.sharedMaterial.shader = shader3;
					CurrentSettingName = "_Color";
					CurrentStyleName = "Chrome";
				}
	}
		// Same cycle for the rims, on renderer2 and tracked by ColorStyleVal2.
		if(GUI.Button(new Rect(sw,RimRow,NextButtonWidth,40),">"))
		{
			
			
			if(ColorStyleVal2 == 3)
			{ ColorStyleVal2 = 1;}
			else
			{ColorStyleVal2 = ColorStyleVal2 + 1;}
			
			if(ColorStyleVal2 == 1)
			{
				renderer2.sharedMaterial.shader = shader1;
				CurrentSettingNameRim = "_Color";
				renderer2.sharedMaterial.GetFloat("_Glossiness");
				renderer2.sharedMaterial.SetFloat("_Glossiness",0.797f);
				CurrentStyleName2 = "Gloss";
			}
			if(ColorStyleVal2 == 2)
			{
				renderer2.sharedMaterial.shader = shader2;
				CurrentSettingNameRim = "_Color";
				renderer2.sharedMaterial.GetFloat("_Glossiness");
				renderer2.sharedMaterial.SetFloat("_Glossiness",0f);
				CurrentStyleName2 = "Matte";
			}
			if(ColorStyleVal2 == 3)
			{
				renderer2.sharedMaterial.shader = shader3;
				CurrentSettingNameRim = "_Color";
				CurrentStyleName2 = "Chrome";
			}
		}

	}
	}
}
