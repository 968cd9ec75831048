// Stand-in for CrossShockModule, the cross-promotion ("free ticket" app list) service that
// ADAppListDlg calls. A plain stand-in: GetADAppList offers the apps in CrossShockApps.xml beside
// it (no icons) and raises OnADAppListRefresh; OnClick records the app as tried, in place of the
// user installing it from the store; RewardCheck raises OnADItemReward with the app's reward once
// for each tried app not yet rewarded in this run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using UnityEngine;

public class CrossShockModule
{
	public class ADAppItem
	{
		public string _AppKey;
		public string _Name;
		public string _Introduce;
		public int _RewardCnt;
		public Texture _Texture;
	}

	public List<ADAppItem> _vecADAppList = new List<ADAppItem>();

	/// <summary>Tickets granted for a tried app.</summary>
	public Action<int> OnADItemReward;
	/// <summary>Raised when the app list has been (re)loaded.</summary>
	public Action OnADAppListRefresh;
	/// <summary>Raised when the icon of the app at that index has arrived (never raised here).</summary>
	public Action<int> CallTextureLoaded;

	/// <summary>Apps tried in this run, and whether their reward has been given.</summary>
	private static Dictionary<string, bool> s_TriedApps;

	public static CrossShockModule CreateObject()
	{
		if (null == s_TriedApps)
			s_TriedApps = new Dictionary<string, bool>();
		return new CrossShockModule();
	}

	public void GetADAppList()
	{
		_vecADAppList.Clear();
		foreach (XElement App in XDocument.Load(Path.Combine(AppContext.BaseDirectory, "CrossShockApps.xml")).Root.Elements("App"))
		{
			ADAppItem Item = new ADAppItem();
			Item._AppKey = (string)App.Attribute("Key");
			Item._Name = (string)App.Attribute("Name");
			Item._Introduce = (string)App.Attribute("Introduce");
			Item._RewardCnt = (int)App.Attribute("RewardCnt");
			_vecADAppList.Add(Item);
		}

		if (null != OnADAppListRefresh)
			OnADAppListRefresh();
	}

	public void RewardCheck(int iType)
	{
		foreach (ADAppItem Item in _vecADAppList)
		{
			bool bRewarded;
			if (!s_TriedApps.TryGetValue(Item._AppKey, out bRewarded) || bRewarded)
				continue;

			s_TriedApps[Item._AppKey] = true;
			if (null != OnADItemReward)
				OnADItemReward(Item._RewardCnt);
		}
	}

	public void OnClick(string appKey)
	{
		if (null != appKey && !s_TriedApps.ContainsKey(appKey))
			s_TriedApps.Add(appKey, false);
	}
}
