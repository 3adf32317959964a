/*
 * Plays cue sounds through the MCI string interface when UseOtherSounds is on. It also converts
 * sound paths between full and app-relative forms for storing in settings.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text;
using ZalvaLio;

namespace LormeVan.BusinesLogic
{
	public static class PlaySound
	{
		// Import mciSendString from winmm.dll
		[DllImport("winmm.dll")]
		private static extern int mciSendString(
			string Command,
			StringBuilder Result,
			int ResultLength,
			IntPtr hwndCallback);

		/// <summary>
		/// Путь к звуку для настроек: относительно папки программы, если файл лежит в ней
		/// </summary>
		public static string ToStoredPath(string fullPath)
		{
			string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
			// The prefix test ignores case. A file outside the app folder keeps its full path, and
			// ResolvePath turns the stored value back by prefixing the base directory.
			return fullPath.StartsWith(baseDirectory, StringComparison.OrdinalIgnoreCase) ? fullPath.Substring(baseDirectory.Length) : fullPath;
		}

		/// <summary>
		/// Полный путь к звуку из значения настройки
		/// </summary>
		public static string ResolvePath(string storedPath)
		{
			// Blank and absolute values are returned unchanged, so full paths saved by
			// ToStoredPath still work.
			if (string.IsNullOrWhiteSpace(storedPath) || System.IO.Path.IsPathRooted(storedPath))
				return storedPath;
			return AppDomain.CurrentDomain.BaseDirectory + storedPath;
		}

		/// <summary>
		/// Each of the three cue methods reuses the alias MediaFile. Closing it first stops any
		/// sound still playing, so the newest cue replaces the previous one.
		/// </summary>
		public static void GetGoodSound()
		{
			try
			{
				if (!CurrentSettings_v2.UseOtherSounds)
					return;

				var filePath = AppDomain.CurrentDomain.BaseDirectory + "Sounds\\Good.mp3";

				mciSendString("close MediaFile", null, 0, IntPtr.Zero);
				mciSendString($"open \"{filePath}\" type mpegvideo alias MediaFile", null, 0, IntPtr.Zero);
				mciSendString("play MediaFile", null, 0, IntPtr.Zero);
			}
			catch (Exception e)
			{
				// Errors are logged and swallowed so that a failed sound never interrupts the
				// calling operation.
				AppLogs.MessageLog(e, "Method: [PlaySound.GetGoodSound]", ELogStatus.Information, false, true);
			}
		}

		public static void GetErrorSound()
		{
			try
			{
				if (!CurrentSettings_v2.UseOtherSounds)
					return;

				var filePath = AppDomain.CurrentDomain.BaseDirectory + "Sounds\\Error.mp3";

				mciSendString("close MediaFile", null, 0, IntPtr.Zero);
				mciSendString($"open \"{filePath}\" type mpegvideo alias MediaFile", null, 0, IntPtr.Zero);
				mciSendString("play MediaFile", null, 0, IntPtr.Zero);
			}
			catch (Exception e)
			{
				AppLogs.MessageLog(e, "Method: [PlaySound.GetErrorSound]", ELogStatus.Information, false, true);
			}
		}

		public static void GetFinishSound()
		{
			try
			{
				if (!CurrentSettings_v2.UseOtherSounds)
					return;

				var filePath = AppDomain.CurrentDomain.BaseDirectory + "Sounds\\Finish.mp3";

				mciSendString("close MediaFile", null, 0, IntPtr.Zero);
				mciSendString($"open \"{filePath}\" type mpegvideo alias MediaFile", null, 0, IntPtr.Zero);
				mciSendString("play MediaFile", null, 0, IntPtr.Zero);
			}
			catch (Exception e)
			{
				AppLogs.MessageLog(e, "Method: [PlaySound.GetFinishSound]", ELogStatus.Information, false, true);
			}
		}
	}
}
