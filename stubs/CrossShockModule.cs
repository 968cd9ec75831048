// Stand-in for CrossShockModule, the cross-promotion ("free ticket" app list) service that
// ADAppListDlg calls. A plain stand-in: no apps are on offer (GetADAppList leaves _vecADAppList
// empty and raises OnADAppListRefresh), no rewards are due (RewardCheck raises nothing), and
// OnClick only prints the app key.
using System;
using System.Collections.Generic;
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

	/// <summary>Tickets granted for an installed app (never raised here).</summary>
	public Action<int> OnADItemReward;
	/// <summary>Raised when the app list has been (re)loaded.</summary>
	public Action OnADAppListRefresh;
	/// <summary>Raised when the icon of the app at that index has arrived (never raised here).</summary>
	public Action<int> CallTextureLoaded;

	public static CrossShockModule CreateObject()
	{
		return new CrossShockModule();
	}

	public void GetADAppList()
	{
		_vecADAppList.Clear();

		if (null != OnADAppListRefresh)
			OnADAppListRefresh();
	}

	public void RewardCheck(int iType)
	{
	}

	public void OnClick(string appKey)
	{
		Debug.Log("CrossShockModule.OnClick " + appKey);
	}
}
