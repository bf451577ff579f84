using UnityEngine;

/// <summary>
/// Number tile data with its level.
/// </summary>
public class BoxNumberObject : BoxBaseObject
{
	private SettingsLevel boxLevel;
	/// <summary>
	/// Hides the base tap sprite; the constructor sets both, so either declared type reads it.
	/// </summary>
	private Sprite boxTapSprite;

	public BoxNumberObject(SettingsLevel boxLevel, Sprite boxSprite, BoxType boxType, Sprite boxTapSprite)
	{
		this.boxLevel = boxLevel;
		this.BoxSprite = boxSprite;
		this.BoxType = boxType;
		base.BoxTapSprite = boxTapSprite;
		this.BoxTapSprite = boxTapSprite;
	}

	public SettingsLevel BoxLevel
	{
		get {
			return boxLevel;
		}
		set {
			boxLevel = value;
		}
	}

	public new Sprite BoxTapSprite
	{
		get {
			return boxTapSprite;
		}
		set {
			boxTapSprite = value;
		}
	}
}
