/*
 * Describes one stamp or one stamp slot, used both for server data and for slot layouts built in
 * code. Order gives a slot's position and Code its content; Blank and EquipBlank read these two
 * nullable values to tell an unused entry from a positioned slot with no stamp, and SwapOrder
 * moves positions between two entries. Create fills Code, Name, IconPath, StampPath, Volume and
 * Order from JSON, and Has keeps its initial true there, because only the constructors change it.
 */
using LitJson;
using System;
using System.Collections.Generic;

namespace IxreLix.Network
{
	/// <summary>
	/// [GET/POST] /StampApi/* のCommon情報クラス.
	/// </summary>
	[Serializable]
	public class StampInfo
	{

		/// <summary>
		/// 引数付きのコンストラクタ(スロット用)
		/// </summary>
		/// <param name="code">コード</param>
		/// <param name="order">順番</param>
		/// <param name="iconPath">パス</param>
		public StampInfo(
		                 int code,
		                 int? order,
		                 string iconPath,
						 bool has = false)
		{
			// Has takes the has argument, which defaults to false and so overrides the field's
			// initial true unless true is passed.
			Code = code;
			Order = order;
			IconPath = iconPath;
			Has = has;
		}

		/// <summary>
		/// 引数付きのコンストラクタ
		/// </summary>
		/// <param name="code">コード</param>
		/// <param name="iconPath">パス</param>
		public StampInfo(
		                 int code,
						 string iconPath,
						 bool has = false
						 )
		{
			// Order is left null, so with a Code set this entry is neither Blank nor EquipBlank.
			Code = code;
			IconPath = iconPath;
			Has = has;
		}

		/// <summary>
		/// スロット空用
		/// </summary>
		public StampInfo(int? order)
		{
			// Code stays null, so a non-null order makes EquipBlank true and a null order makes
			// Blank true.
			Order = order;
			Has = false;
		}

		/// <summary>
		/// 空のインスタンスを生成します.
		/// </summary>
		public StampInfo()
		{
		}

		/// <summary>
		/// 引数付きのコンストラクタ
		/// </summary>
		/// <param name="order">順番</param>
		public StampInfo(
						 int? code,
		                 string name,
		                 string iconPath,
		                 string stampPath,
		                 int volume,
		                 int? order
		                 )
		{
			// Has is not assigned here and keeps its initial true.
			Code = code;
			Name = name;
			IconPath = iconPath;
			StampPath = stampPath;
			Volume = volume;
			Order = order;
		}

		/// <summary>
		/// Starts true, so entries from the parameterless constructor, the six-argument constructor
		/// or Create count as owned unless a constructor sets false.
		/// </summary>
		private bool has = true;

		/// <summary>
		/// 所持しているかどうか
		/// </summary>
		public bool Has
		{
			get { return this.has; }
			private set { this.has = value; }
		}

		/// <summary>
		/// 使うing選択しているか
		/// </summary>
		public bool Selected { get; set; }


		/// <summary>
		/// 何もないスロットかどうか
		/// </summary>
		public bool Blank
		{
			// True only when both are null, as for new StampInfo() or new StampInfo(null).
			get { return !Order.HasValue && !Code.HasValue; }
		}

		/// <summary>
		/// 未装着
		/// </summary>
		public bool EquipBlank
		{
			// A slot with a position but no stamp: new StampInfo(2) gives Order 2 and Code null,
			// so this is true.
			get { return Order.HasValue && !Code.HasValue; }
		}

		/// <summary>
		/// スロットの順番を交換
		/// </summary>
		public void SwapOrder(StampInfo stampInfo = null)
		{
			// With no partner the entry's own Order is cleared, turning an empty slot into Blank
			// and taking a stamp out of its position.
			if(stampInfo == null)
			{
				Order = null;
				return;
			}

			// Exchanges positions: with this Order 1 and stampInfo.Order 3, this ends with 3 and
			// stampInfo with 1; null orders are swapped the same way.
			var order = Order;
			Order = stampInfo.Order;
			stampInfo.Order = order;
		}

		/// <summary>
		/// コード
		/// </summary>
		public int? Code { get; set; }
		/// <summary>
		/// 名称
		/// </summary>
		public string Name { get; set; }
		/// <summary>
		/// アイコンパス
		/// </summary>
		public string IconPath { get; set; }
		/// <summary>
		/// スタンプパス
		/// </summary>
		public string StampPath { get; set; }
		/// <summary>
		/// ボリューム
		/// </summary>
		public int Volume { get; set; }
		/// <summary>
		/// 順番
		/// </summary>
		public int? Order { get; set; }

		/// <summary>
		/// デバッグ用
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			string[] items = new string[]
			{				
				"\"code\":" + (this.Code.HasValue ? this.Code.ToString() : "null"),
				"\"name\":\"" + this.Name + "\"",
				"\"iconPath\":\"" + this.IconPath + "\"",
				"\"stampPath\":\"" + this.StampPath + "\"",
				"\"volume\":" + this.Volume.ToString(),
				"\"order\":" + (this.Order.HasValue ? this.Order.ToString() : "null")
			};
			return "{" + string.Join(",", items) + "}";
		}

		/// <summary>
		/// JsonDataを展開し、インスタンスを構築します.
		/// </summary>
		/// <param name="jsonData">JsonData</param>
		/// <returns>インスタンス</returns>
		public static StampInfo Create(JsonData jsonData)
		{
			if (jsonData == null)
			{
				return null;
			}
			var stampInfo = new StampInfo();
			JsonData codeData;
			// A missing code or order key leaves the property null, which Blank and EquipBlank
			// then read.
			if (jsonData.TryGetValue("code", out codeData))
			{
				stampInfo.Code = (int?)codeData;
			}
			else
			{
				stampInfo.Code = null;
			}
			JsonData nameData;
			if (jsonData.TryGetValue("name", out nameData))
			{
				stampInfo.Name = (string)nameData;
			}
			JsonData iconPathData;
			if (jsonData.TryGetValue("iconPath", out iconPathData))
			{
				stampInfo.IconPath = (string)iconPathData;
			}
			JsonData stampPathData;
			if (jsonData.TryGetValue("stampPath", out stampPathData))
			{
				stampInfo.StampPath = (string)stampPathData;
			}
			JsonData volumeData;
			if (jsonData.TryGetValue("volume", out volumeData))
			{
				stampInfo.Volume = (int)volumeData;
			}
			JsonData orderData;
			if (jsonData.TryGetValue("order", out orderData))
			{
				stampInfo.Order = (int?)orderData;
			}
			else
			{
				stampInfo.Order = null;
			}
			return stampInfo;
		}

		/// <summary>
		/// JsonDataリストからインスタンスのリストを構築します.
		/// </summary>
		/// <param name="jsonData">JsonDataのリスト</param>
		/// <returns>インスタンスのリスト</returns>
		public static List<StampInfo> CreateList(JsonData jsonData)
		{
			if (jsonData == null)
			{
				return null;
			}
			var stampInfoList = new List<StampInfo>();
			// Each element goes through Create in order, so a null element becomes a null entry,
			// and an empty array gives an empty list.
			for (int i = 0; i < jsonData.Count; i++)
			{
				stampInfoList.Add(StampInfo.Create(jsonData[i]));
			}
			return stampInfoList;
		}

		/// <summary>
		/// JSON文字列からインスタンスを構築します.
		/// </summary>
		/// <param name="json">JSON文字列</param>
		/// <returns>インスタンス</returns>
		public static StampInfo Parse(string json)
		{
			return StampInfo.Create(JsonMapper.ToObject(json));
		}
		/// <summary>
		/// JSON文字列からインスタンスのリストを構築します.
		/// </summary>
		/// <param name="json">JSON文字列</param>
		/// <returns>インスタンスのリスト</returns>
		public static List<StampInfo> ParseList(string json)
		{
			return StampInfo.CreateList(JsonMapper.ToObject(json));
		}
	}
}
