using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Owns the grid of BoxArea cells, indexed [column][row], with row 0 at the top and one extra
/// column after the playable ones for bonus boxes.
/// </summary>
public class BoxAreaController : MonoBehaviour {

	#region Private Properties
	private static BoxAreaController _instance;
	
	/// <summary>
	/// Outer list has numberOfColumns + 1 entries; index numberOfColumns is the bonus column, each
	/// inner list holds numberOfRows cells.
	/// </summary>
	private List<List<BoxArea>> boxAreaList;
	
	//Bonus
	private int activeCol = -1;
	private int activeRow = -1;
	private BoxBonusObject activeBoxBonusObject;
	private BoxArea activeBoxArea;
	#endregion

	#region Inspector Properties
	public AudioClip mergeAudioClip;
	#endregion

	#region Static Public Properties
	/// <summary>
	/// The Awake layout scale divides by fixed constants sized for 6 columns and 9 rows, and the
	/// bonus column sits at index numberOfColumns.
	/// </summary>
	public static int numberOfColumns = 6; //Do not change this
	public static int numberOfRows = 9; //Do not change this
	#endregion
	
	#region Public Properties
	public static BoxAreaController instance
	{ 
		get
		{
			// With no instance in the scene, this creates one on a new GameObject that survives
			// scene loads.
			if (_instance == null) 
			{
				_instance = FindObjectOfType(typeof(BoxAreaController)) as BoxAreaController;
				
				if (_instance == null) 
				{
					GameObject container = new GameObject ("_BoxAreaController");
					DontDestroyOnLoad(container);
					_instance = container.AddComponent<BoxAreaController>();
				}
			}
			
			return _instance;
		}
	}
	public static bool isActive
	{
		get
		{
			// Reads the field directly, so it never creates an instance the way the instance
			// getter does.
			return (_instance != null);
		}
	}
	#endregion

	#region Monobehaviour
	void Awake()
	{
		// These run before the grid is built because the layout values read below come from
		// LayoutController.
		PositionController.instance.StartUp();
		LayoutController.instance.StartUp();
		BonusController.instance.StartUp();
		ResourceController.instance.StartUp();
		BoxNumberController.instance.StartUp();
		BoxBonusController.instance.StartUp();

		//Creates all the BoxArea objects that's going to hold the boxes
		boxAreaList = new List<List<BoxArea>>();
		// Stays 0 for the playable columns and takes BonusAreaGap from the bonus column on, so
		// only that column moves right.
		float addToPositionX = 0f;
		float addToPositionXY = LayoutController.instance.BoxSize * 0.5f;

		for(int column = 0; column < numberOfColumns + 1; column++) //Add Bonus Column +1
		{
			boxAreaList.Add(new List<BoxArea>());

			for(int row = 0; row < numberOfRows; row++)
			{
				//Bonus Area might have a gap between normal boxes
				if(column == numberOfColumns)
				{
					addToPositionX = LayoutController.instance.BonusAreaGap;
				}

				// Y is negated so that higher row numbers sit lower on screen; the half box size
				// centres each cell.
				Vector3 boxAreaPosition = new Vector3 (
					column * LayoutController.instance.BoxSize + addToPositionXY + addToPositionX,
					(row * LayoutController.instance.BoxSize + addToPositionXY) * -1,
					0f);
				Vector3 areaPosition = boxAreaPosition + LayoutController.instance.BoxAreaPosition;
				BoxArea boxArea = new BoxArea(column, row, areaPosition);
				boxAreaList[column].Add(boxArea);
			}
		}
		
		//Start game
		MainController.instance.StartUp();

		//Set the size and position of the gameobject related to the layout
		transform.position = new Vector3(LayoutController.instance.BoxAreaPosition.x, LayoutController.instance.BoxAreaPosition.y, 1f);
		// Width spans 6 + 1 + 0.3 = 7.3 box widths over 730 units, so a box size of 1 gives a
		// scale of 1.0; height is 9 rows over 900.
		float scaleX = LayoutController.instance.BoxSize * 100f / 730f * (numberOfColumns + 1 + 0.3f);
		float scaleY = LayoutController.instance.BoxSize * 100f / 900f * numberOfRows;
		transform.localScale = new Vector3 (scaleX, scaleY, 0f);
	}
	#endregion

	#region Public Methods
	/// <summary>
	/// Fills the grid in reading order from the top-left cell: six per row, then the next row, then
	/// the column stack drops them down.
	/// </summary>
	public void AddBoxNumbers(int numberOfBoxes, bool initialDrop = false)
	{
		int columnCounter = 0;
		int rowCounter = 0;
		
		//Check if Game Over, but it doesn't when generates the initial boxes
		if(initialDrop == false && CheckGameOver())
		{
			MainController.instance.FinishGame();
			return;
		}
		
		UnityEngine.Object boxReference = Resources.Load("Box");
		
		// No bound check is made here; boxes past numberOfColumns * numberOfRows would index
		// beyond the last row.
		for(int index = 0; index < numberOfBoxes; index++)
		{
			//Instantiate the box object
			GameObject box = Instantiate(boxReference, boxAreaList[columnCounter][rowCounter].AreaPosition, Quaternion.identity) as GameObject;
			
			//Sets the BoxArea with the box
			BoxArea boxArea = boxAreaList[columnCounter][rowCounter];
			boxArea.Box = box;
			
			//Check if it's in Bonus Mode while adding boxes
			if(activeBoxBonusObject != null)
			{
				ChangeInputTypeBox(boxArea, BoxInteraction.Tap, activeBoxBonusObject);
			}
			
			columnCounter ++;
			
			if(columnCounter == numberOfColumns)
			{
				rowCounter ++;
				columnCounter = 0;
			}
		}
		
		//Check available areas so the top full areas drops down
		UpdateBoxArea();
	}
	
	public BoxArea GetBoxAreaBasedPosition(BoxArea boxArea, PanDirection direction)
	{
		return BoxAreaBasedPosition(boxArea, direction);
	}
	public BoxArea GetBoxAreaBasedIndex(int column, int row) 
	{
		return BoxAreaBasedIndex (column, row);
	}
	
	public bool MoveBoxAreaBasedDirection(BoxArea boxArea, PanDirection direction)
	{
		return CheckBoxArea(boxArea, direction);
	}
	
	public void BoxAreaTapped(BoxArea boxArea)
	{
		//Check if the player is using a special box
		if(activeBoxBonusObject == null)
		{
			StartActivateBonus(boxArea);
		}
		else
		{
			CheckActiveBonus(boxArea);
		}
	}
	
	public void DestroyBox(GameObject box)
	{
		if(box != null)
			Destroy(box);
	}
	
	public void ResetArea()
	{
		EmptyAllBoxAreas();
		ResetBonusControls();
	}
	
	public void LockBoxes()
	{
		ChangeLock(true);
	}
	
	public void UnlockBoxes()
	{
		ChangeLock(false);
	}

	#endregion

	#region Private Methods
	/// <summary>
	/// True when any playable column has a box in its top row; the bonus column is not checked.
	/// </summary>
	private bool CheckGameOver()
	{
		bool result = false;
		for(int columnCounter = 0; columnCounter < numberOfColumns; columnCounter++)
		{
			BoxArea boxArea = boxAreaList[columnCounter][0];
			
			if(boxArea.IsEmpty == false)
			{
				result = true;
			}
		}
		
		return result;
	}
	
	//Check available areas and change acording to a empty area
	private void UpdateBoxArea()
	{
		bool areaChanged = false;
		BoxArea boxArea;
		
		for(int columnCounter = 0; columnCounter < numberOfColumns; columnCounter++)
		{
			for(int rowCounter = BoxAreaController.numberOfRows - 1; rowCounter >= 0; rowCounter--)
			{
				boxArea = boxAreaList[columnCounter][rowCounter];
				
				if(boxArea.IsEmpty)
				{
					//Check the first available full box area
					BoxArea fullBoxArea = GetFirstFullBoxArea(columnCounter, rowCounter - 1);
					
					if(fullBoxArea == null)
					{
						// Nothing is above this gap, so the rest of the column is already empty.
						break;
					}
					
					areaChanged = true;
					
					//Moves the first available full box area
					MoveBoxArea(fullBoxArea, boxArea);
				}
				else if(!boxArea.Box)
				{
					boxArea.IsEmpty = true;
					areaChanged = true;
					//Custom Google Analytics
					MainController.instance.googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("BoxArea").SetEventAction("BoxDelete").SetEventLabel("NoBox"));
				}
			}
		}
		
		// A move may open a new gap above, so the whole grid is scanned again.
		if(areaChanged)
		{
			UpdateBoxArea();
		}
		else
		{
			SetSelectedBoxes();
			AchievementController.instance.CheckBlankScreen(boxAreaList);
		}
	}
	
	/// <summary>
	/// Puts the selection highlight back after boxes move, so a chosen column, row or box stays
	/// marked.
	/// </summary>
	private void SetSelectedBoxes()
	{
		BoxArea boxArea;
		
		for(int columnCounter = 0; columnCounter < numberOfColumns; columnCounter++)
		{
			for(int rowCounter = BoxAreaController.numberOfRows - 1; rowCounter >= 0; rowCounter--)
			{
				boxArea = boxAreaList[columnCounter][rowCounter];
				
				if(boxArea.IsEmpty == false)
				{
					if(activeCol == columnCounter)
					{
						boxArea.BoxScript.IsSelected = true;
					}
					else if(activeRow == rowCounter)
					{
						boxArea.BoxScript.IsSelected = true;
					}
					else if(boxArea == activeBoxArea)
					{
						boxArea.BoxScript.IsSelected = true;
					}
					else
					{
						boxArea.BoxScript.IsSelected = false;
					}
				}
			}
		}
	}
	
	//Check the first available box area based on a start point, giving a specific column
	private BoxArea GetFirstFullBoxArea(int column, int startRow)
	{
		for(int rowCounter = startRow; rowCounter >= 0; rowCounter--)
		{
			BoxArea boxArea = boxAreaList[column][rowCounter];
			
			if(boxArea.IsEmpty == false)
			{
				return boxArea;
			}
		}
		
		return null;
	}	
	
	/// <summary>
	/// The source cell is cleared first and the GameObject is then given to the target cell, so one
	/// box is never held by two cells.
	/// </summary>
	private void MoveBoxArea(BoxArea fromBoxArea, BoxArea toBoxArea)
	{
		//With the box area reference gets the box object and 
		//reset the area column and row position and area
		GameObject box = fromBoxArea.Box;
		fromBoxArea.IsEmpty = true;
		toBoxArea.Box = box;
	}
	
	/// <summary>
	/// Both cells are cleared without destroying boxes, which is the false argument, and the boxes
	/// are then assigned back across according to which of them held a box.
	/// </summary>
	private void SwapBoxArea(BoxArea fromBoxArea, BoxArea toBoxArea)
	{
		GameObject box;
		bool isFromBoxEmpty = fromBoxArea.IsEmpty;
		bool isToBoxEmpty = toBoxArea.IsEmpty;
		
		//Only need to empty them so the next method is going to work fine
		fromBoxArea.EmptyBoxArea(false);
		toBoxArea.EmptyBoxArea(false);
		
		//It's not an empty area and it's treated on the next method
		if(isFromBoxEmpty == false && isToBoxEmpty == false)
		{
			//Switch the box areas, so the numbers are going to be swaped using the box area reference
			box = toBoxArea.Box;
			toBoxArea.Box = fromBoxArea.Box;
			fromBoxArea.Box = box;
		}
		//The fromBoxArea is not empty, toBoxArea is empty, so will only copy the fromBoxArea
		else if(isFromBoxEmpty == false && isToBoxEmpty == true)
		{
			toBoxArea.Box = fromBoxArea.Box;
		}
		//The fromBoxArea is empty, toBoxArea is not empty, so will only copy the toBoxArea
		else if(isFromBoxEmpty == true && isToBoxEmpty == false)
		{
			fromBoxArea.Box = toBoxArea.Box;
		}
		//Both are empty, just leave it here and doesn't do or show anything
		else
		{
			//Do nothing
		}
	}
	#endregion

	#region Check Methods
	/// <summary>
	/// Returns false when the neighbour in that direction would lie outside the playable grid;
	/// Right stops before the bonus column.
	/// </summary>
	private bool CheckBoxAreaValid(int column, int row, PanDirection direction)
	{
		switch(direction)
		{	
			case PanDirection.Up:
				if(row == 0)
				{
					return false;
				}
				break;
			case PanDirection.Down:
				if(row == numberOfRows - 1)
				{
					return false;
				}
				break;
			case PanDirection.Left:
				if(column == 0)
				{
					return false;
				}
				break;
			case PanDirection.Right:
				if(column == numberOfColumns - 1)
				{
					return false;
				}
				break;
		}
		
		return true;
	}
	
	private bool CheckBoxArea(BoxArea boxArea, PanDirection direction)
	{
		return CheckBoxAreaMerge(boxArea, BoxAreaBasedPosition(boxArea, direction));
	}
	
	/// <summary>
	/// Merges boxArea into targetBoxArea when they hold the same level; returns true only when a
	/// merge took place.
	/// </summary>
	private bool CheckBoxAreaMerge(BoxArea boxArea, BoxArea targetBoxArea)
	{
		if(boxArea == null || targetBoxArea == null)
		{
			return false;
		}
		if(boxArea.IsEmpty || targetBoxArea.IsEmpty)
		{
			return false;
		}

		//Compare BoxObject based on the position, it can be the BoxBonusObject
		if(targetBoxArea.BoxObject is BoxBonusObject)
		{
			return false;
		}

		if((boxArea.BoxObject as BoxNumberObject).BoxLevel == (targetBoxArea.BoxObject as BoxNumberObject).BoxLevel)
		{
			//Gets the score variable that's going to be added
			int score = SettingsController.instance.GetScoreBySettingLevel((boxArea.BoxObject as BoxNumberObject).BoxLevel);
			//Get the position that's the box is going to be removed
			MainController.instance.ShowRemoveBoxParticles(targetBoxArea.AreaPosition, SettingsController.instance.GetColorBySettingLevel((boxArea.BoxObject as BoxNumberObject).BoxLevel));
			//Audio fx
			audio.PlayOneShot(mergeAudioClip, 1.0f);
			
			//Check if it's a Number or Bonus
			if((boxArea.BoxObject as BoxNumberObject).BoxLevel == SettingsController.instance.GetBonusLevel())
			{
				BoxBonusObject bonusObject = ConvertToBonus(boxArea);
				
				if(bonusObject != null)
				{
					// When the tutorial for this bonus is shown, the score is passed on to it
					// instead of being added here.
					if(TutorialController.instance.CheckTutorialSeen(bonusObject))
					{
						//Add score
						AddScoreForMerge(score);
					}
					else
					{
						//Show the tutorial popup
						MainController.instance.ShowTutorial(bonusObject, score);
					}
					//Check new Bonus
					AchievementController.instance.CheckBonusUnlocked();
				}
				
				//For the merged box area
				targetBoxArea.EmptyBoxArea();
				//Check available areas so the top full areas drops down
				UpdateBoxArea();
			}
			else
			{
				IncreaseLevel(boxArea);
				
				//Check the user score and Achievements before dropping down the BoxArea because GameOver needs to be checked after merging boxes
				AddScoreForMerge(score);
				AchievementController.instance.CheckBoxCombined();
				
				//Merge
				MoveBoxArea(boxArea, targetBoxArea);
				//Check available areas so the top full areas drops down
				UpdateBoxArea();
			}
			
			return true;
		}
		
		return false;
	}
	#endregion

	#region Score Methods
	public void AddScoreForMerge(int score)
	{
		MainController.instance.AddScore(score);
	}
	#endregion
	
	#region Boxes Methods
	private void IncreaseLevel(BoxArea boxArea)
	{
		boxArea.BoxObject = BoxNumberController.instance.GetBoxNumberObjectBasedLevel(SettingsController.instance.IncrementSettingLevel((boxArea.BoxObject as BoxNumberObject).BoxLevel));
	}
	
	/// <summary>
	/// Returns null and clears the cell when no bonus is available, so the caller adds no score.
	/// </summary>
	private BoxBonusObject ConvertToBonus(BoxArea boxArea)
	{
		if(SettingsController.instance.GetBonusAvailable())
		{
			//Gets the bonus box object
			boxArea.BoxObject = BoxBonusController.instance.GetRandomBoxBonusObject();
			//Adds the bonus to the bonus column
			AddBonusToColumn(boxArea);
			return boxArea.BoxObject as BoxBonusObject;
		}
		
		//Empty the box area if there is no bonus available
		boxArea.EmptyBoxArea();
		
		return null;
	}
	
	
	/// <summary>
	/// When the bonus column is full, the bottom bonus is dropped and the others fall to make room;
	/// the recursion then finds a free cell.
	/// </summary>
	private void AddBonusToColumn(BoxArea boxArea)
	{
		//Gets the first empty box area from the bonus column
		BoxArea targetBoxArea = FindEmptyBonusRow();
		//If it's empty gets the last row and remove the latest bonus to place on the top so it drops down
		if(targetBoxArea == null)
		{
			//Start the same method, but with the bonus last box area, everytime
			RemoveBonus();
			AddBonusToColumn(boxArea);
			return;
		}
		//If we have an empty bonus box area available it will go directly to the correct place
		
		//Move it
		MoveBoxArea(boxArea, targetBoxArea);
		//Update the box column
		UpdateBonusColumn();
	}
	
	/// <summary>
	/// Returns the lowest empty cell in the bonus column, or null when every cell is full.
	/// </summary>
	private BoxArea FindEmptyBonusRow()
	{
		for(int rowCounter = BoxAreaController.numberOfRows - 1; rowCounter >= 0; rowCounter--)
		{
			BoxArea boxArea = boxAreaList[BoxAreaController.numberOfColumns][rowCounter];
			
			if(boxArea.IsEmpty)
			{
				return boxArea;
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// Applies the same drop as UpdateBoxArea to the bonus column only, with no game-over or
	/// selection work.
	/// </summary>
	private void UpdateBonusColumn()
	{
		bool areaChanged = false;

		for(int rowCounter = BoxAreaController.numberOfRows - 1; rowCounter >= 0; rowCounter--)
		{	
			BoxArea boxArea = boxAreaList[BoxAreaController.numberOfColumns][rowCounter];
			
			if(boxArea.IsEmpty)
			{
				//Check the first available full box area
				BoxArea fullBoxArea = GetFirstFullBoxArea(BoxAreaController.numberOfColumns, rowCounter - 1);
				
				if(fullBoxArea == null)
				{
					break;
				}
				
				areaChanged = true;
				
				//Moves the first available full box area
				MoveBoxArea(fullBoxArea, boxArea);
			}
		}
		
		if(areaChanged)
		{
			UpdateBonusColumn();
		}
	}
	
	private void RemoveBonus()
	{
		//Remove the bonus on the end
		BoxArea boxArea = boxAreaList[BoxAreaController.numberOfColumns][BoxAreaController.numberOfRows - 1];
		boxArea.EmptyBoxArea();
		UpdateBonusColumn();
	}
	#endregion
	
	#region BoxAreaMethods
	//Get the BoxArea based on the direction and calling the Index method
	private BoxArea BoxAreaBasedPosition(BoxArea boxArea, PanDirection direction)
	{
		if(CheckBoxAreaValid(boxArea.Column, boxArea.Row, direction))
		{
			switch(direction)
			{
				case PanDirection.Up:
					return BoxAreaBasedIndex(boxArea.Column, boxArea.Row - 1);
				case PanDirection.Down:
					return BoxAreaBasedIndex(boxArea.Column, boxArea.Row + 1);
				case PanDirection.Left:
					return BoxAreaBasedIndex(boxArea.Column - 1, boxArea.Row);
				case PanDirection.Right:
					return BoxAreaBasedIndex(boxArea.Column + 1, boxArea.Row);
			}
		}
		
		return null;
	}
	//Get the BoxArea based on the index
	private BoxArea BoxAreaBasedIndex(int column, int row)
	{		
		return boxAreaList[column][row];
	}
	#endregion 

	#region Bonus
	//First method called to start with the user interaction, it checks if the BonusObject is to be used using
	//animation of one Box or one Row or One Col. If the BonusInteraction is not NoInteraction it will change the box inputs.
	private void StartActivateBonus(BoxArea boxArea)
	{
		AchievementController.instance.CheckBonusActivated(boxArea.BoxObject as BoxBonusObject);

		if((boxArea.BoxObject as BoxBonusObject).BonusInteraction == BonusInteractions.NoInteraction)
		{
			//Direct Interactions
			switch((boxArea.BoxObject as BoxBonusObject).BonusType)
			{
				case BonusTypes.ExtraPoints:
					MainController.instance.AddScore(SettingsController.instance.GetExtraScore());
					break;
				case BonusTypes.ResetTimer:
					MainController.instance.ResetTimer();
					break;
			}

			// False keeps the board on pan input, because no second tap follows.
			EndActivateBonus(boxArea, boxArea.BoxObject as BoxBonusObject, false);
		}
		else
		{
			activeBoxBonusObject = boxArea.BoxObject as BoxBonusObject;
			EndActivateBonus(boxArea, boxArea.BoxObject as BoxBonusObject);
		}
	}
	
	private void EndActivateBonus(BoxArea boxArea, BoxBonusObject boxBonusObject, bool changeInputType = true)
	{
		//Empty the bonus box button
		boxArea.EmptyBoxArea();
		//Show the particle system
		MainController.instance.ShowRemoveBoxParticles(boxArea.AreaPosition, Color.white);
		//Update the box column
		UpdateBonusColumn();
		
		if(changeInputType)
		{
			ChangeInputTypeBoxes(BoxInteraction.Tap, boxBonusObject);
		}
	}

	//Check the second user interaction if the BonusObject is to be used using a second animations like 
	//One or two boxes or rows or columns. This method will check which box area has been selected and execute the bonus
	private void CheckActiveBonus(BoxArea boxArea)
	{
		switch(activeBoxBonusObject.BonusInteraction)
		{
			//One Box
			case BonusInteractions.OneBox:
			
				switch(activeBoxBonusObject.BonusType)
				{
					case BonusTypes.DropBox:
						boxArea.EmptyBoxArea();
						break;
					case BonusTypes.ToDouble:
						// Assumes a number box; ChangeInputTypeBox turns off taps on bonus boxes
						// and, for bonuses with DisableBonusLevels, on top-level boxes.
						boxArea.BoxObject = BoxNumberController.instance.GetBoxNumberObjectBasedLevel(SettingsController.instance.IncrementSettingLevel((boxArea.BoxObject as BoxNumberObject).BoxLevel));
						break;
					case BonusTypes.ToMax:
						boxArea.BoxObject = BoxNumberController.instance.GetBoxNumberObjectBasedLevel(SettingsController.instance.GetBonusLevel());
						break;
				}
				
				EndBonusInteraction(activeBoxBonusObject);
				
				break;
				
			//One Row
			case BonusInteractions.OneRow:
				
				switch(activeBoxBonusObject.BonusType)
				{
					case BonusTypes.DropRow:
						for(int column = 0; column < numberOfColumns; column++)
						{
							BoxArea boxAreaRow = boxAreaList[column][boxArea.Row];
							boxAreaRow.EmptyBoxArea();
						}
						
						break;	
				}
				
				EndBonusInteraction(activeBoxBonusObject);
				
				break;
				
			//One Col
			case BonusInteractions.OneCol:
				
				switch(activeBoxBonusObject.BonusType)
				{
					case BonusTypes.DropCol:
						for(int row = 0; row < numberOfRows; row++)
						{
							BoxArea boxAreaCol = boxAreaList[boxArea.Column][row];
							boxAreaCol.EmptyBoxArea();
						}
						
						break;	
				}
				
				EndBonusInteraction(activeBoxBonusObject);
				
				break;
				
			//Two Boxes
			case BonusInteractions.TwoBoxes:
				
				if(activeBoxArea == null)
				{
					//First tap
					boxArea.BoxScript.IsSelected = true;
					activeBoxArea = boxArea;
				}
				else
				{
					//First tap is the same as second tap, so just remove the selection
					if(boxArea.BoxScript.IsSelected)
					{
						boxArea.BoxScript.IsSelected = false;
						activeBoxArea = null;
					}
					else
					{
						//Second tap
						switch(activeBoxBonusObject.BonusType)
						{
							case BonusTypes.SwapBoxes:
								
								SwapBoxArea(activeBoxArea, boxArea);
								
								break;
						}
						
						EndBonusInteraction(activeBoxBonusObject);
					}
				}
				
				break;
				
			//Two Cols
			case BonusInteractions.TwoCols:
				
				if(activeCol == -1)
				{
					ChangeColumnSelected(boxArea.Column, true);
					activeCol = boxArea.Column;
				}
				else
				{
					//First tap is the same as second tap, so just remove the selection
					if(boxArea.Column == activeCol)
					{
						ChangeColumnSelected(boxArea.Column, false);
						activeCol = -1;
					}
					else
					{
						switch(activeBoxBonusObject.BonusType)
						{
							case BonusTypes.SwapCols:
								
								// Swaps row by row across the whole height; the drop pass in
								// EndBonusInteraction then closes any gaps.
								for(int row = BoxAreaController.numberOfRows - 1; row >= 0; row--)
								{
									BoxArea boxAreaOne = boxAreaList[activeCol][row];
									BoxArea boxAreaTwo = boxAreaList[boxArea.Column][row];
									SwapBoxArea(boxAreaOne, boxAreaTwo);
								}
								
								break;
						}
						
						EndBonusInteraction(activeBoxBonusObject);
					}
				}

				break;
				
			//Two Rows
			case BonusInteractions.TwoRows:
				
				if(activeRow == -1)
				{
					ChangeRowSelected(boxArea.Row, true);
					activeRow = boxArea.Row;
				}
				else
				{
					//First tap is the same as second tap, so just remove the selection
					if(boxArea.Row == activeRow)
					{
						ChangeRowSelected(boxArea.Row, false);
						activeRow = -1;
					}
					else
					{
						switch(activeBoxBonusObject.BonusType)
						{
							case BonusTypes.SwapRows:
								
								for(int column = 0; column < numberOfColumns; column++)
								{
									BoxArea boxAreaOne = boxAreaList[column][activeRow];
									BoxArea boxAreaTwo = boxAreaList[column][boxArea.Row];
									SwapBoxArea(boxAreaOne, boxAreaTwo);
								}
								
								break;
						}
						
						EndBonusInteraction(activeBoxBonusObject);
					}
				}
				
				break;
		}
	}

	/// <summary>
	/// Clears the bonus state first so the drop takes the selection off, then drops so the boxes
	/// are settled before pan input comes back.
	/// </summary>
	private void EndBonusInteraction(BoxBonusObject boxBonusObject, bool changeInputType = true)
	{
		ResetBonusControls();
		
		//Update any changes on the box area that has been changed on the bonus method
		UpdateBoxArea();
		
		if(changeInputType)
		{
			ChangeInputTypeBoxes(BoxInteraction.Pan, boxBonusObject);
		}
	}
	
	private void ResetBonusControls()
	{
		activeBoxBonusObject = null;
		activeBoxArea = null;
		activeCol = -1;
		activeRow = -1;
	}
	
	private void ChangeColumnSelected(int column, bool selected)
	{
		//First tap
		for(int row = BoxAreaController.numberOfRows - 1; row >= 0; row--)
		{
			BoxArea boxArea = boxAreaList[column][row];
			
			if(boxArea.IsEmpty == false)
			{
				boxArea.BoxScript.IsSelected = selected;
			}
		}
	}
	
	private void ChangeRowSelected(int row, bool selected)
	{
		//First tap
		for(int column = 0; column < numberOfColumns; column++)
		{
			BoxArea boxArea = boxAreaList[column][row];
			
			if(boxArea.IsEmpty == false)
			{
				boxArea.BoxScript.IsSelected = selected;
			}
		}
	}
	
	private void ChangeInputTypeBoxes(BoxInteraction interaction, BoxBonusObject boxBonusObject)
	{
		for(int columnCounter = 0; columnCounter < numberOfColumns + 1; columnCounter++) 
		{
			for(int rowCounter = BoxAreaController.numberOfRows - 1; rowCounter >= 0; rowCounter--)
			{
				BoxArea boxArea = boxAreaList[columnCounter][rowCounter];
				ChangeInputTypeBox (boxArea, interaction, boxBonusObject);
			}
		}
	}
	
	/// <summary>
	/// In tap mode bonus boxes are switched off so that another bonus cannot be started while one
	/// is armed.
	/// </summary>
	private void ChangeInputTypeBox(BoxArea boxArea, BoxInteraction interaction, BoxBonusObject boxBonusObject)
	{		
		if(boxArea.IsEmpty == false)
		{
			switch(boxArea.BoxObject.BoxType)
			{
				case BoxType.Number:
					boxArea.BoxScript.BoxInteraction = interaction;
					
					switch(interaction)
					{
					case BoxInteraction.Pan:
						boxArea.BoxScript.IsInteractionEnabled = true;
						break;
					case BoxInteraction.Tap:
						// Top-level boxes stay off for bonuses with DisableBonusLevels set.
						if((boxArea.BoxObject as BoxNumberObject).BoxLevel == SettingsController.instance.GetBonusLevel() && boxBonusObject.DisableBonusLevels)
						{
							boxArea.BoxScript.IsInteractionEnabled = false;
						}
						else
						{
							boxArea.BoxScript.IsInteractionEnabled = true;
						}
						break;
					}
					break;
				case BoxType.Bonus:
					switch(interaction)
					{
					case BoxInteraction.Pan:
						boxArea.BoxScript.IsInteractionEnabled = true;
						break;
					case BoxInteraction.Tap:
						boxArea.BoxScript.IsInteractionEnabled = false;
						break;
					}
					break;
			}
		}
	}

	private void ChangeLock(bool value)
	{
		for(int columnCounter = 0; columnCounter < numberOfColumns + 1; columnCounter++) 
		{
			for(int rowCounter = BoxAreaController.numberOfRows - 1; rowCounter >= 0; rowCounter--)
			{
				BoxArea boxArea = boxAreaList[columnCounter][rowCounter];
				
				if(boxArea.IsEmpty == false)
				{
					boxArea.BoxScript.IsLocked = value;
				}
			}
		}
	}

	private void EmptyAllBoxAreas()
	{
		for(int columnCounter = 0; columnCounter < numberOfColumns + 1; columnCounter++) 
		{
			for(int rowCounter = BoxAreaController.numberOfRows - 1; rowCounter >= 0; rowCounter--)
			{
				BoxArea boxArea = boxAreaList[columnCounter][rowCounter];
				
				boxArea.EmptyBoxArea();
			}
		}
	}
	#endregion
}
