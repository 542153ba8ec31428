/*
 * Tracks which buttons should show a "new" badge by comparing a per-button version saved in
 * PlayerPrefs with the version in the NewBadgeTable master data. A single lazily created instance
 * owns one SaveData, which holds a button code to version map. LoadSaveDataFromPrefs or
 * LoadSaveDataFromMasterData must fill that map before GetStatus can report anything. A badge
 * shows while the saved version is lower than the table version, and OnClick raises the saved
 * version to the table's to clear it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class NewBadgeManager
{
	/// <summary>
	/// Only filled by the two Load methods; until one runs, GetStatus returns false for every code.
	/// </summary>
	private SaveData save;

	private NewBadgeManager()
	{
		save = new SaveData();
	}

	private static NewBadgeManager instance = null;
	public static NewBadgeManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new NewBadgeManager();
			}
			return instance;
		}
	}

	/// <summary>
	/// バッジの「new」表示判定を行う
	/// テーブルのボタンスーコードと一致する場合、セーブされているデータのバージョンと
	/// テーブルのデータ;versionを比較して、テーブルのデータがセーブされているデータより大きい場合
	/// newを表示する。
	/// </summary>
	/// <returns>表示の場合true </returns>
	public bool GetStatus(int buttonCode)
	{
		//ボタンコードが実在しない場合は何もしない
		if (!ExistButtonCode(buttonCode))
		{
			return false;
		}

		// A code that is in range but has no saved entry shows no badge here.
		int savedDataVersion;
		if (!save.GetVersion(buttonCode, out savedDataVersion))
		{
			return false;
		}

		int dataVersion = MasterDataManager.Instance.Get<NewBadgeTable>().GetData(buttonCode).version;

		// Example: saved 0 and table 2 gives true; after OnClick stores 2, the same call gives
		// false.
		if (savedDataVersion < dataVersion)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// テーブルのデータからセーブデータを作成する
	/// </summary>
	public void LoadSaveDataFromMaster()
	{
		save.LoadFromMasterData();
	}


	/// <summary>
	/// PlayerPrefからセーブデータを読みだす
	/// セーブデータがなければマスターテーブルの有効なデータで初期データを登録
	/// </summary>
	public void LoadSaveDataFromPrefs()
	{
		save.LoadFromPlayerPrefs();
	}

	/// <summary>
	/// ボタンコードが実在かどうか
	/// </summary>
	/// <param name="buttonCode"></param>
	/// <returns></returns>
	public bool ExistButtonCode(int buttonCode)
	{
		// Rejects 0 and any code above the table's largest button code.
		if (buttonCode == 0 || buttonCode > MasterDataManager.Instance.Get<NewBadgeTable>().GetMaxButtonCode())
		{
			return false;
		}
		return true;
	}

	//ゴルフプレイ可能な施設
	public bool GetGolfPlayButtonStatus(int buttonCode)
	{
		// The group's badge shows when any one of these codes has its own badge showing.
		var buttonCodes = new List<int>() { 10, 11, 12, 13 };

		return buttonCodes.Any((int code) => 
		{
			return NewBadgeManager.Instance.GetStatus(code);
		});
	}

	public bool GetPropertyButtonStatus(int buttonCode)
	{
		// Same rule as the golf group, over these five codes.
		var buttonCodes = new List<int>() { 20, 21, 22, 23, 24 };

		return buttonCodes.Any((int code) =>
		{
			return NewBadgeManager.Instance.GetStatus(code);
		});
	}

	public void OnClick(int buttonCode)
	{
		// ボタンコードが実在しない場合は何もしない
		if (!ExistButtonCode(buttonCode))
		{
			return;
		}

		// SetVersion writes to PlayerPrefs only when the stored version is below the table's
		// version.
		save.SetVersion(buttonCode);
	}

	public class SaveData
	{
		public SaveData()
		{
		}

		/// <summary>
		/// Serialized as "key,value" pairs joined by ';' in SavePlayerPrefs.
		/// </summary>
		private Dictionary<int, int> newBadgeData = new Dictionary<int, int>(); //key: ボタンコード value: バージョン

		/// <summary>
		/// テーブルの有効なエントリーからkey:ボタンコード value:バージョンでデータを作成する
		/// </summary>
		public void LoadFromMasterData()
		{
			var validData = MasterDataManager.Instance.Get<NewBadgeTable>().GetValidData();
			foreach (var data in validData)
			{
				// Stores the current table versions, so GetStatus is false for these codes right
				// after this load.
				newBadgeData[data.button_code] = data.version;
			}
			SavePlayerPrefs();
		}

		/// <summary>
		/// PlayerPrefから保存データを登録する
		/// 保存データがなければマスターテーブルのデータで初期値を設定する
		/// </summary>
		public void LoadFromPlayerPrefs()
		{
			var buf = PlayerPrefsManager.GetString(PlayerPrefsManager.CharacterKey.NewBadgeDataList);
			if (String.IsNullOrEmpty(buf))
			{
				//PlayerPrefsにデータがなければ初期データで作る
				var validData = MasterDataManager.Instance.Get<NewBadgeTable>().GetValidData();
				foreach (var data in validData)
				{
					// Seeding with 0 makes every valid entry whose table version is above 0 show
					// as new.
					newBadgeData[data.button_code] = 0;
				}
			}
			else
			{
				//bufには key1,value1;key2,value2;...の形で保存されている
				var splitData = buf.Split(';');
				foreach (var singleData in splitData)
				{
					// Each pair must hold two integers; int.Parse throws on any malformed pair.
					int key = int.Parse(singleData.Split(',')[0]);
					int value = int.Parse(singleData.Split(',')[1]);
					newBadgeData[key] = value;
				}
			}
			// Writes the map back at once, so a seeded first run is kept for later loads.
			SavePlayerPrefs();
		}

		public string InitNewBadgeData()
		{
			var validData = MasterDataManager.Instance.Get<NewBadgeTable>().GetValidData();

			var buf = new List<string>();
			foreach (var data in validData)
			{
				buf.Add(data.GetRawData());
			}
			// Joins each valid entry's raw data with ';'; this string does not go through
			// newBadgeData or PlayerPrefs here.
			return string.Join(";", buf.ToArray());
		}

		public bool GetVersion(int buttonCode, out int result)
		{
			return newBadgeData.TryGetValue(buttonCode, out result);
		}

		public void SetVersion(int buttonCode)
		{
			if (newBadgeData.ContainsKey(buttonCode) &&
				newBadgeData[buttonCode] >= MasterDataManager.Instance.Get<NewBadgeTable>().GetData(buttonCode).version)
			{
				return;
			}

			// Also adds the entry when the code was never saved.
			newBadgeData[buttonCode] = MasterDataManager.Instance.Get<NewBadgeTable>().GetData(buttonCode).version;
			SavePlayerPrefs();
		}

		public void SavePlayerPrefs()
		{
			var buf = new List<string>();

			foreach (var data in newBadgeData)
			{
				buf.Add(data.Key.ToString() + "," + data.Value.ToString());
			}
			// An empty map saves an empty string, which the next LoadFromPlayerPrefs treats as no
			// data and reseeds.
			var saveData = String.Join(";", buf.ToArray());
			PlayerPrefsManager.SetString(PlayerPrefsManager.CharacterKey.NewBadgeDataList, saveData);
		}
	}
}
