// Stand-in for the text-to-speech plug-in (Crosstales.RTVoice): it logs what it would say.
using UnityEngine;

namespace Crosstales.RTVoice
{
	public static class Speaker
	{
		public static void Speak(string text) => Debug.Log("Speaker.Speak " + text);
		public static void Silence() => Debug.Log("Speaker.Silence");
	}
}
