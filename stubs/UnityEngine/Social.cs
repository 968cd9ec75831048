// Stand-in for Unity's engine: Social and the local user (never signed in; Authenticate answers false).
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}
}

namespace UnityEngine
{
	public static class Social
	{
		private static ILocalUser s_LocalUser = new LocalUser();

		public static ILocalUser localUser
		{
			get { return s_LocalUser; }
		}

		private class LocalUser : ILocalUser
		{
			public bool authenticated
			{
				get { return false; }
			}

			public void Authenticate(Action<bool> callback)
			{
				callback(false);
			}
		}
	}
}
