// Stand-in for the Google Play saved games service: one saved game (bytes) per account, written and
// read back. Kept as files in Folder (the start's --cloud), or in memory while Folder is null (tests).
// Like the service it answers on a later frame, never inside the call.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace SavedGames {
	public static class SavedGamesService {
		private static string folder;
		private static readonly Dictionary<string, byte[]> memory = new Dictionary<string, byte[]>();

		/// <summary>Folder of the saved games; null keeps them in memory. Setting it forgets those in memory.</summary>
		public static string Folder {
			get { return folder; }
			set { folder = value; memory.Clear(); }
		}

		/// <summary>Keeps data as the account's saved game; done is called on a later frame.</summary>
		public static void Write(string account, byte[] data, Action done) {
			if (folder == null) {
				memory[account] = (byte[])data.Clone();
			} else {
				Directory.CreateDirectory(folder);
				File.WriteAllBytes(PathOf(account), data);
			}
			Debug.Log("SavedGames: wrote " + data.Length + " bytes for " + account);
			Engine.Later(done);
		}

		/// <summary>Gives the account's saved game, or null when it has none, on a later frame.</summary>
		public static void Read(string account, Action<byte[]> done) {
			byte[] data = null;
			if (folder == null) {
				memory.TryGetValue(account, out data);
			} else if (File.Exists(PathOf(account))) {
				data = File.ReadAllBytes(PathOf(account));
			}
			Debug.Log("SavedGames: read " + (data == null ? "nothing" : data.Length + " bytes") + " for " + account);
			Engine.Later(() => done(data));
		}

		private static string PathOf(string account) {
			return Path.Combine(folder, account + ".save");
		}
	}
}
