// Stand-in for the Unity engine's Social API (UnityEngine, UnityEngine.SocialPlatforms), i.e. the platform sign-in
// service. Authenticate signs in the account the host names (Engine.Account; none = the sign-in fails), answering
// on a later frame.
using System;

namespace UnityEngine.SocialPlatforms
{
	public interface IUserProfile { string id { get; } }
	public interface ILocalUser : IUserProfile
	{
		void Authenticate(Action<bool> callback);
		bool authenticated { get; }
	}
}

namespace UnityEngine
{
	using UnityEngine.SocialPlatforms;

	internal sealed class LocalUser : ILocalUser
	{
		internal static readonly LocalUser me = new LocalUser();
		public string id { get; private set; } = "";
		public bool authenticated { get; private set; }
		public void Authenticate(Action<bool> callback) => Authenticate((ok, _) => callback?.Invoke(ok));
		public void Authenticate(Action<bool, string> callback) => Engine.Later(() =>
		{
			var account = Engine.Account;
			authenticated = !string.IsNullOrEmpty(account);
			id = authenticated ? account : "";
			Debug.Log("Social: " + (authenticated ? "signed in as " + account : "sign-in failed"));
			callback?.Invoke(authenticated, authenticated ? null : "Authentication failed");
		});
		internal void SignOut() { authenticated = false; id = ""; }
	}

	public static class Social
	{
		public static ILocalUser localUser => LocalUser.me;
	}
}
