/*
 * Unity component holding Inspector-assigned engine names, speeds, sounds and button texture
 * arrays, with no logic of its own.
 */
using UnityEngine;
using System.Collections.Generic;

public class DataHolder : MonoBehaviour {
// Configurable Engine Names
public List<string> EngineNames;
    public int[] EngineSpeeds;
    public AudioClip[] EngineSounds;
    public Texture[] Batterybtn;
    public Texture[] RBHbtn;
    public Texture[] FBHbtn;
    public Texture[] GearBbtn;
    public Texture[] Skrtbtn;
    public Texture[] Whlbtn;
   
    


    
   
}
