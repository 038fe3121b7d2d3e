using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>Types a text into a Text one letter a frame.</summary>
public class TypeWriterEffect : MonoBehaviour
{
	int typing;

	/// <summary>A new call replaces the text being typed.</summary>
	public void ShowText(string text, Text target)
	{
		typing++;
		StartCoroutine(Type(text, target, typing));
	}

	IEnumerator Type(string text, Text target, int call)
	{
		for (int i = 1; i <= text.Length && call == typing; i++)
		{
			target.text = text.Substring(0, i);
			yield return null;
		}
	}
}
