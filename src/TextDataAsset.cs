/*
 * Copies the text manager's key-value dictionary into a serializable list kept on this asset, then
 * destroys the manager's game object; GetData returns that list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using IxreLix.Network;

[Serializable]
public class TextDataKeyValue {
	public string key;
	public string value;
	public TextDataKeyValue(string key, string value) {
		this.key = key;
		this.value = value;
	}
}

public class TextDataAsset : ScriptableObject {
	[SerializeField] private List<TextDataKeyValue> textDataList;

	/// <summary>
	/// Calls to ReadData compile only where UNITY_EDITOR is defined, so elsewhere the list keeps
	/// whatever was serialized.
	/// </summary>
	[System.Diagnostics.Conditional("UNITY_EDITOR")]
	public void ReadData() {
		TextManager textManager = TextManager.Instance;
		// A fresh list on each run, so entries from an earlier read are replaced, not merged.
		textDataList = new List<TextDataKeyValue>();
		foreach(KeyValuePair<string, string> data in textManager.textDictionary) {
			textDataList.Add(new TextDataKeyValue(data.Key, data.Value));
		}
		DestroyImmediate(textManager.gameObject);
	}

	public List<TextDataKeyValue> GetData() {
		return textDataList;
	}
}
