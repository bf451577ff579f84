using UnityEngine;
using System.Collections.Generic;

/*
 * Class to store all the bonus boxes possible, and the BoxArea class uses the objects to sets it how to work
 */

public class BoxBonusController : MonoBehaviour {
	
	#region HideInInspector Variables
	private static BoxBonusController _instance;
	
	private List<BoxBonusObject> boxBonusList;
	
	private int numberOfAvailableBoxes;
	#endregion
	
	#region Properties
	public static BoxBonusController instance
	{ 
		get
		{
			if (!_instance) 
			{
				_instance = FindObjectOfType(typeof(BoxBonusController)) as BoxBonusController;
				
				if (_instance == null) 
				{
					Debug.LogError ("No active script on a GameObject in your scene.");
				}
			}
			
			return _instance;
		}
	}

	public static bool isActive
	{
		get
		{
			return (_instance != null);
		}
	}
	#endregion
	
	#region Public Methods
	/// <summary>
	/// The list is built from ResourceController sprites, so ResourceController must start first,
	/// as BoxAreaController.Awake does.
	/// </summary>
	public void StartUp()
	{
		instance.PrepareBoxBonusList();
	}

	// Prepares the complete list of bonus boxes, but it's using as many as on the BonusController
	private void PrepareBoxBonusList()
	{
		boxBonusList = new List<BoxBonusObject>();

		//ExtraPoints
		BoxBonusObject extraPointsBonus = new BoxBonusObject(ResourceController.instance.GetBonusBoxSpriteByType(BonusTypes.ExtraPoints), BoxType.Bonus, BonusTypes.ExtraPoints, BonusInteractions.NoInteraction);
		boxBonusList.Add(extraPointsBonus);

		//ResetTimer
		BoxBonusObject resetTimerBonus = new BoxBonusObject(ResourceController.instance.GetBonusBoxSpriteByType(BonusTypes.ResetTimer), BoxType.Bonus, BonusTypes.ResetTimer, BonusInteractions.NoInteraction);
		boxBonusList.Add(resetTimerBonus);
		
		//DropBox
		BoxBonusObject dropBoxBonus = new BoxBonusObject(ResourceController.instance.GetBonusBoxSpriteByType(BonusTypes.DropBox), BoxType.Bonus, BonusTypes.DropBox, BonusInteractions.OneBox);
		boxBonusList.Add(dropBoxBonus);
		
		//SwapBoxes
		BoxBonusObject swapBoxesBonus = new BoxBonusObject(ResourceController.instance.GetBonusBoxSpriteByType(BonusTypes.SwapBoxes), BoxType.Bonus, BonusTypes.SwapBoxes, BonusInteractions.TwoBoxes);
		boxBonusList.Add(swapBoxesBonus);
		
		//ToDouble
		BoxBonusObject toDoubleBonus = new BoxBonusObject(ResourceController.instance.GetBonusBoxSpriteByType(BonusTypes.ToDouble), BoxType.Bonus, BonusTypes.ToDouble, BonusInteractions.OneBox);
		//Will not have the final number, to avoid that happens, because of the SwapBoxes
		toDoubleBonus.DisableBonusLevels = true;
		boxBonusList.Add(toDoubleBonus);
		
		//ToMax
		BoxBonusObject toMaxBonus = new BoxBonusObject(ResourceController.instance.GetBonusBoxSpriteByType(BonusTypes.ToMax), BoxType.Bonus, BonusTypes.ToMax, BonusInteractions.OneBox);
		//Will not convert to the final number, to avoid that happens, because of the SwapBoxes
		toMaxBonus.DisableBonusLevels = true;
		boxBonusList.Add(toMaxBonus);
		
		//DropRow
		BoxBonusObject dropRowBonus = new BoxBonusObject(ResourceController.instance.GetBonusBoxSpriteByType(BonusTypes.DropRow), BoxType.Bonus, BonusTypes.DropRow, BonusInteractions.OneRow);
		boxBonusList.Add(dropRowBonus);
		
		//DropCol
		BoxBonusObject dropColBonus = new BoxBonusObject(ResourceController.instance.GetBonusBoxSpriteByType(BonusTypes.DropCol), BoxType.Bonus, BonusTypes.DropCol, BonusInteractions.OneCol);
		boxBonusList.Add(dropColBonus);
		
		//SwapCols
		BoxBonusObject swapColsBonus = new BoxBonusObject(ResourceController.instance.GetBonusBoxSpriteByType(BonusTypes.SwapCols), BoxType.Bonus, BonusTypes.SwapCols, BonusInteractions.TwoCols);
		boxBonusList.Add(swapColsBonus);
		
		//SwapRows
		BoxBonusObject swapRowsBonus = new BoxBonusObject(ResourceController.instance.GetBonusBoxSpriteByType(BonusTypes.SwapRows), BoxType.Bonus, BonusTypes.SwapRows, BonusInteractions.TwoRows);
		boxBonusList.Add(swapRowsBonus);
	}
	
	/// <summary>
	/// Returns a shared instance, so the same BoxBonusObject can sit in several cells.
	/// </summary>
	public BoxBonusObject GetRandomBoxBonusObject()
	{
		return BonusController.instance.GetRandomBonusObject(boxBonusList);
	}

	#endregion
}
