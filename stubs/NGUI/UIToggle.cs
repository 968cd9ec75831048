// Stand-in for NGUI's UIToggle (NGUI 3.x): a checkbox or radio button. A tap's OnClick flips its
// value. Toggles sharing a non-zero group act as radio buttons: turning one on turns the others
// off, and one that is on cannot be turned off.
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	static public BetterList<UIToggle> list = new BetterList<UIToggle>();

	public int group = 0;
	public bool startsActive = false;

	bool mIsActive = false;
	bool mStarted = false;

	public bool value
	{
		get { return mStarted ? mIsActive : startsActive; }
		set
		{
			if (!mStarted) startsActive = value;
			else if (group == 0 || value) Set(value);
		}
	}

	void Awake()
	{
		list.Add(this);
	}

	void OnDestroy()
	{
		list.Remove(this);
	}

	void Start()
	{
		mStarted = true;
		mIsActive = !startsActive;
		Set(startsActive);
	}

	void OnClick()
	{
		if (enabled) value = !value;
	}

	void Set(bool state)
	{
		if (!mStarted)
		{
			startsActive = state;
			return;
		}
		if (mIsActive == state) return;

		if (group != 0 && state)
		{
			for (int i = 0; i < list.size; ++i)
			{
				UIToggle cb = list[i];
				if (cb != this && cb.group == group) cb.Set(false);
			}
		}
		mIsActive = state;
	}
}
