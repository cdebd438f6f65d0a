using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Types a text into this object's Text one letter at a time.
/// </summary>
public class UITextTypeWriter : MonoBehaviour
{
	public float letterDelay = 0.05f;

	public void StartTyping(string text)
	{
		GetComponent<Text>().text = "";
		StartCoroutine(Type(text));
	}

	IEnumerator Type(string text)
	{
		Text label = GetComponent<Text>();
		foreach (char letter in text)
		{
			label.text += letter;
			yield return new WaitForSeconds(letterDelay);
		}
	}
}
