// Stand-in for NGUI's UITweener (NGUI 3.x): the base of the tweens. Each Update moves the tween
// factor over time on the game clock (Time.deltaTime, or unscaled time when ignoreTimeScale), linear
// and played once; subclasses turn the factor into their value. At the end it disables itself and
// sends callWhenFinished to eventReceiver with the tween as the argument.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public bool ignoreTimeScale = true;
	public float delay = 0f;
	public float duration = 1f;
	public GameObject eventReceiver;
	public string callWhenFinished;

	bool mStarted = false;
	float mStartTime = 0f;
	float mDuration = 0f;
	float mAmountPerDelta = 1000f;
	float mFactor = 0f;

	public float amountPerDelta
	{
		get
		{
			if (mDuration != duration)
			{
				mDuration = duration;
				mAmountPerDelta = ((duration > 0f) ? 1f / duration : 1000f) * ((mAmountPerDelta < 0f) ? -1f : 1f);
			}
			return mAmountPerDelta;
		}
	}

	void Start()
	{
		Update();
	}

	void Update()
	{
		float delta;
		float time;
		if (ignoreTimeScale)
		{
			time = Time.unscaledTime;
			delta = Time.unscaledDeltaTime;
		}
		else
		{
			time = Time.time;
			delta = Time.deltaTime;
		}

		if (!mStarted)
		{
			mStarted = true;
			mStartTime = time + delay;
		}

		if (time < mStartTime) return;

		mFactor += amountPerDelta * delta;

		if ((duration == 0f) || (mFactor > 1f) || (mFactor < 0f))
		{
			mFactor = Mathf.Clamp01(mFactor);
			Sample(mFactor, true);

			// Played once: it stops at either end.
			enabled = false;

			if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
			{
				eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
			}
		}
		else
		{
			Sample(mFactor, false);
		}
	}

	public void Sample(float factor, bool isFinished)
	{
		OnUpdate(Mathf.Clamp01(factor), isFinished);
	}

	public void PlayForward()
	{
		Play(true);
	}

	public void Play(bool forward)
	{
		mAmountPerDelta = System.Math.Abs(amountPerDelta);
		if (!forward) mAmountPerDelta = -mAmountPerDelta;
		enabled = true;
		Update();
	}

	public void ResetToBeginning()
	{
		mStarted = false;
		mFactor = (amountPerDelta < 0f) ? 1f : 0f;
		Sample(mFactor, false);
	}

	protected abstract void OnUpdate(float factor, bool isFinished);

	/// <summary>
	/// Finds or adds the tween on go and sets it to play forward once from its start.
	/// </summary>
	static public T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();

		comp.mStarted = false;
		comp.duration = duration;
		comp.mFactor = 0f;
		comp.mAmountPerDelta = System.Math.Abs(comp.amountPerDelta);
		comp.eventReceiver = null;
		comp.callWhenFinished = null;
		comp.enabled = true;
		return comp;
	}
}
