using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Floating numbers over the fighters: damage, HP/AP/speed changes and buff marks. Each font is a
/// copy of the image font prefab (XMLGameSetting.Str_ImgFontPrefab) placed under "FighterSlots",
/// so a slot's localPosition is a font position; it rises, fades and is removed after
/// FONT_LIFE_TIME.
/// </summary>
public class DamageFontPlayer
{
	#region HiddenInEditor
	private const string FONT_ROOT = "FighterSlots";

	private const float FONT_LIFE_TIME = 1.0f;
	private const float CRITICAL_SCALE = 1.5f;

	private const string TEXT_AVOID = "MISS";
	private const string TEXT_CRITICAL_FORMAT = "{0}!";
	private const string TEXT_HP_FORMAT = "HP {0}";
	private const string TEXT_AP_FORMAT = "AP {0}";
	private const string TEXT_SPEED_FORMAT = "SPEED {0}";
	private const string TEXT_BUFF = "BUFF";
	private const string TEXT_DEBUFF = "DEBUFF";

	private static Vector3 FONT_START_OFFSET = new Vector3( 0.0f, 40.0f, 0.0f );
	private static Vector3 FONT_RISE = new Vector3( 0.0f, 60.0f, 0.0f );
	#endregion


	#region Member Variables
	class DamageFont
	{
		public GameObject _Obj;
		public float _EndTime;
	}

	private GameObject _FontPrefab;
	private Transform _Root;

	private Color _ColorDamaged;
	private Color _ColorAttacked;
	private Color _ColorHP;
	private Color _ColorAP;
	private Color _ColorSpeed;
	private Color _ColorBuff;
	private Color _ColorDebuff;

	private List<DamageFont> _vecFont = new List<DamageFont>();
	#endregion


	#region Methods
	public void Initialize()
	{
		XMLGameSettingDataSetEntity Setting = cXMLUtil.GetGameSetting();

		_FontPrefab = Resources.Load( Setting.Str_ImgFontPrefab ) as GameObject;
		_Root = GameObject.Find( FONT_ROOT ).transform;

		_ColorDamaged = ParseColor( Setting.Str_ColorDamaged );
		_ColorAttacked = ParseColor( Setting.Str_ColorAttacked );
		_ColorHP = ParseColor( Setting.Str_ColorHP );
		_ColorAP = ParseColor( Setting.Str_ColorAP );
		_ColorSpeed = ParseColor( Setting.Str_ColorSpeed );
		_ColorBuff = ParseColor( Setting.Str_ColorBuff );
		_ColorDebuff = ParseColor( Setting.Str_ColorDebuff );
	}

	/// <summary>
	/// Game time is used, so fonts wait out a pause or a skill cut-in along with their tweens.
	/// </summary>
	public void OnUpdate()
	{
		List<DamageFont> removeList = null;

		foreach( DamageFont font in _vecFont )
		{
			if( font._EndTime > Time.time )
				continue;

			if( null == removeList )
				removeList = new List<DamageFont>();

			removeList.Add( font );
		}

		if( null != removeList )
		{
			foreach( DamageFont rmfont in removeList )
			{
				GameObject.Destroy( rmfont._Obj );
				_vecFont.Remove( rmfont );
			}
		}
	}

	/// <summary>
	/// Hits on the player's team use the "damaged" colour, hits on the enemy the "attacked" one.
	/// </summary>
	public void PlayDamagedUI( bool IsAvoid, bool IsCritical, bool IsMyTeam, float Damage, Vector3 TargetPos )
	{
		Color FontColor = IsMyTeam ? _ColorDamaged : _ColorAttacked;

		if( IsAvoid )
		{
			PlayFont( TEXT_AVOID, FontColor, TargetPos, 1.0f );
			return;
		}

		string strDamage = ( (int)Damage ).ToString();

		if( IsCritical )
			PlayFont( string.Format( TEXT_CRITICAL_FORMAT, strDamage ), FontColor, TargetPos, CRITICAL_SCALE );
		else
			PlayFont( strDamage, FontColor, TargetPos, 1.0f );
	}

	public void PlayHpRecoverUI( float HpAdd, Vector3 TargetPos )
	{
		PlayFont( string.Format( TEXT_HP_FORMAT, MakeSignedString( HpAdd ) ), _ColorHP, TargetPos, 1.0f );
	}

	public void PlayApRecoverUI( float ApAdd, Vector3 TargetPos )
	{
		PlayFont( string.Format( TEXT_AP_FORMAT, MakeSignedString( ApAdd ) ), _ColorAP, TargetPos, 1.0f );
	}

	public void PlaySpeedRecoverUI( float SpeedAdd, Vector3 TargetPos )
	{
		PlayFont( string.Format( TEXT_SPEED_FORMAT, MakeSignedString( SpeedAdd ) ), _ColorSpeed, TargetPos, 1.0f );
	}

	public void PlayBuffFont( bool IsBuff, Vector3 TargetPos )
	{
		if( IsBuff )
			PlayFont( TEXT_BUFF, _ColorBuff, TargetPos, 1.0f );
		else
			PlayFont( TEXT_DEBUFF, _ColorDebuff, TargetPos, 1.0f );
	}

	//--------------------------------------------------------------------
	private void PlayFont( string Text, Color FontColor, Vector3 TargetPos, float Scale )
	{
		GameObject FontObj = UnityEngine.Object.Instantiate( _FontPrefab );
		FontObj.transform.parent = _Root;
		FontObj.transform.localPosition = TargetPos + FONT_START_OFFSET;
		FontObj.transform.localScale = Vector3.one * Scale;

		UILabel Label = FontObj.GetComponent<UILabel>();
		Label.text = Text;
		Label.color = FontColor;

		cNGUIUtil.ApplyMoveTargetTween( FontObj, FONT_LIFE_TIME, TargetPos + FONT_START_OFFSET + FONT_RISE );
		TweenAlpha Alpha = TweenAlpha.Begin( FontObj, FONT_LIFE_TIME, 0.0f, 0.0f );
		Alpha.ignoreTimeScale = false;

		DamageFont font = new DamageFont();
		font._Obj = FontObj;
		font._EndTime = Time.time + FONT_LIFE_TIME;
		_vecFont.Add( font );
	}

	/// <summary>
	/// Whole numbers with their sign: 12.7 gives "+12", -3.2 gives "-3".
	/// </summary>
	private string MakeSignedString( float Value )
	{
		int IntValue = (int)Value;
		if( 0 <= IntValue )
			return "+" + IntValue.ToString();

		return IntValue.ToString();
	}

	/// <summary>
	/// Table colours are hex "RRGGBB", for example "FF4040".
	/// </summary>
	private static Color ParseColor( string strHex )
	{
		int Value = System.Convert.ToInt32( strHex, 16 );

		return new Color( ( ( Value >> 16 ) & 0xFF ) / 255.0f,
			( ( Value >> 8 ) & 0xFF ) / 255.0f,
			( Value & 0xFF ) / 255.0f,
			1.0f );
	}
	#endregion
}
