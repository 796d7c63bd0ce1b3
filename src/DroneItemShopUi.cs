/*
 * Drone counterpart of the ship shop entry. Init stores the DroneUpgradeData, sets the icon at
 * height 68 and builds the star row the same way, then UpdateTextLevel shows the drone's level
 * from CurrentAircraftData.Drones, found by the drone's index in the global drone upgrade list.
 */
using Sydelio.Common;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DroneItemShopUi : MonoBehaviour 
{
	public Text TextLevel;
	public DroneUpgradeData Data;
	public _2dxFX_ColorChange ColorChange;
	
	private void Start()
	{
		GetComponent<Button>().onClick.AddListener(() => { Clicked(); });
	}	
	
	public void Init(DroneUpgradeData data)
	{
		Data = data;
		var star = transform.Find("Stars");
		var icon = transform.Find("Icon").GetComponent<Image>();
		icon.sprite = data.Icon;
		GameHelper.SetSizeFollowHeight(icon,68);

		for (int i = 0; i < data.NumberStar; i++)
		{
			if (i < star.childCount)
			{
				star.GetChild(i).gameObject.SetActive(true);
			}
			else
			{
				Instantiate(star.GetChild(0), star).gameObject.SetActive(true);
			}
		}
		
		UpdateTextLevel();
	}

	public void UpdateTextLevel()
	{
		int index = MonoService<GameData>.Instance.DronesUpgradeData.GetIndex(Data.Name);
		// A name missing from the upgrade list gives a negative index; the label and colour effect
		// are then left as they were.
		if (index <= -1)
		{
			return;
		}
		if (MonoService<GameData>.Instance.CurrentAircraftData.Drones[index].Level >= 0)
		{
			TextLevel.text = MonoService<GameData>.Instance.CurrentAircraftData.Drones[index].Level + "/" + Data.Levels.Count;
			ColorChange._Tolerance = 0;
		}
		else
		{
			// A negative level clears the label and sets the tolerance to 1, the same as the ship
			// entry does.
			TextLevel.text = string.Empty;
			ColorChange._Tolerance = 1;
		}
	}
	
	public void Clicked()
	{
	}
}
