using System;
using System.IO;
using UnityEngine;

namespace Torravan
{
	/// <summary>
	/// Calls into the native side of the framework: free storage, the OS music player state and the
	/// quit hook.
	/// </summary>
	public static class TorravanNativePluginWrapper
	{
		/// <summary>
		/// Free bytes on the drive that holds the app's data folder.
		/// </summary>
		public static ulong GetFreeDiskSpace()
		{
			try
			{
				string root = Path.GetPathRoot(Path.GetFullPath(Application.persistentDataPath));
				DriveInfo drive = new DriveInfo(root);
				return (ulong)drive.AvailableFreeSpace;
			}
			catch (Exception e)
			{
				DebugUtils.LogWarning("GetFreeDiskSpace failed: " + e.Message);
				return 0;
			}
		}

		/// <summary>
		/// True while another app plays music through the OS; no such player exists on this host.
		/// </summary>
		public static bool isOSBackgroundMusicPlaying()
		{
			return false;
		}

		/// <summary>
		/// Lets the native side release what it holds; nothing is held on this host.
		/// </summary>
		public static void OnApplicationQuit()
		{
		}
	}
}
