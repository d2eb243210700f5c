// Stand-in for the Everyplay video recording and sharing service: it records the calls made to it;
// nothing is recorded, shown or shared.
using System.Collections.Generic;

public static class Everyplay
{
	public static readonly List<string> calls = new List<string>();

	public static bool IsSupported() { return true; }

	public static bool IsRecordingSupported() { return true; }

	public static void StartRecording() { calls.Add("StartRecording"); }

	public static void StopRecording() { calls.Add("StopRecording"); }

	public static void SetMetadata(string key, object value) { calls.Add("SetMetadata " + key + "=" + value); }

	public static void ShowSharingModal() { calls.Add("ShowSharingModal"); }

	public static void Show() { calls.Add("Show"); }
}
