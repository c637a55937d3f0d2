using UnityEngine;

/// <summary>
/// Picks one of the garage's vehicles. Only the selected one stays active; Next and Previous wrap
/// round.
/// </summary>
public class VehicleSelection : MonoBehaviour {

	public GameObject[] Vehicles;
	public int selection;

	public void GoNext()
	{
		if(selection == Vehicles.Length-1)
		{selection = 0;}
		else
		{selection++;}
		ShowSelected();
	}

	public void GoPrevious()
	{
		if(selection == 0)
		{selection = Vehicles.Length-1;}
		else
		{selection--;}
		ShowSelected();
	}

	/// <summary>
	/// Stored under the key that MainMenu reads.
	/// </summary>
	public void SaveCurrentV()
	{
		PlayerPrefs.SetInt("SelectedVehicle", selection);
	}

	void ShowSelected()
	{
		foreach(var Vehicle in Vehicles){
			Vehicle.SetActive(false);
		}
		Vehicles[selection].SetActive(true);
	}
}
