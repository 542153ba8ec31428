/*
 * Holds one billing product entry read from JSON and checks whether the store-side product
 * attached to it carries a usable price. Parse and ParseList turn JSON text into a LitJson tree,
 * and Create and CreateList copy each recognised key into the properties, leaving absent keys at
 * their defaults. StoreProduct is not filled by this parsing, so it has to be assigned separately
 * before IsPurchaseable can return true. ToString writes the fields back out under the same keys
 * that Create reads.
 */
using IxreLix.Network;
using LitJson;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Globalization;

namespace IxreLix.Network
{
	/// <summary>
	/// [GET/POST] /MasterBillingApi/* のCommon情報クラス.
	/// </summary>
	[Serializable]
	public class MasterBillingInfo
	{
		/// <summary>
		/// 空のインスタンスを生成します.
		/// </summary>
		public MasterBillingInfo()
		{
		}

		/// <summary>
		/// 引数付きのコンストラクタ
		/// </summary>
		/// <param name="productId">プロダクトID</param>
		/// <param name="storeType">ストアタイプ</param>
		/// <param name="name">商品名</param>
		/// <param name="description">説明</param>
		/// <param name="storePrice">ストア価格</param>
		/// <param name="cp">コンバートポイント</param>
		/// <param name="bonusCp">ボーナスコンバートポイント</param>
		/// <param name="available">販売フラグ</param>
		/// <param name="iconPath">画像パス</param>
		public MasterBillingInfo(
			string productId,
			int storeType,
			string name,
			string description,
			int storePrice,
			int cp,
			int bonusCp,
			bool available,
			string iconPath)
		{
			// Every property except StoreProduct is assigned, so StoreProduct stays null until
			// something sets it.
			ProductId = productId;
			StoreType = storeType;
			Name = name;
			Description = description;
			StorePrice = storePrice;
			Cp = cp;
			BonusCp = bonusCp;
			Available = available;
			IconPath = iconPath;
		}

		// =============================================================================================
		/// <summary>
		/// IAP 導入での C/R をとる場合は、App上でのprice文字列は変更を行っている
		/// 課金出来るかチェックするためのメソッド
		/// </summary>
		/// <returns></returns>
		public bool IsPurchaseable()
		{
			int priceNum = 0;
			bool isSuccess = false;
			// Returns false when no store product is attached or its price string is null or
			// empty; once past this check the method returns true.
			if(StoreProduct == null || StoreProduct.price == null || StoreProduct.price.Length <= 0)
			{
				return false;
			}
			// Picks the first run that starts with a digit and continues with digits, commas or
			// periods, so a price such as "$1,200.00" yields "1,200.00"; with no digit at all the
			// match fails and num.Value is the empty string.
			Match num = Regex.Match(StoreProduct.price, "[0-9]+[0-9,.]*");		// 数値部分がなかったらマッチしない
			NumberStyles style = NumberStyles.Currency;
			NumberFormatInfo numFormatInfo = CultureInfo.InvariantCulture.NumberFormat;
			// Currency style with the invariant format treats the comma as group separator and the
			// period as decimal point, so "1,200.00" parses to 1200, while "1,200.50" or an empty
			// match fails and leaves priceNum at 0.
			isSuccess = Int32.TryParse(num.Value, style, numFormatInfo, out priceNum);
			return true;
		}
		/// <summary>
		/// プロダクトID
		/// </summary>
		public string ProductId { get; set; }
		/// <summary>
		/// ストアタイプ
		/// </summary>
		public int StoreType { get; set; }
		/// <summary>
		/// 商品名
		/// </summary>
		public string Name { get; set; }
		/// <summary>
		/// 説明
		/// </summary>
		public string Description { get; set; }
		/// <summary>
		/// ストア価格
		/// </summary>
		public int StorePrice { get; set; }
		/// <summary>
		/// コンバートポイント
		/// </summary>
		public int Cp { get; set; }
		public int BonusCp { get; set; }
		/// <summary>
		/// 販売フラグ
		/// </summary>
		public bool Available { get; set; }
		/// <summary>
		/// 画像パス
		/// </summary>
		public string IconPath { get; set; }

		/// <summary>
		/// StoreManagerが使うプロダクト情報.
		/// </summary>
		public GoogleSkuInfo StoreProduct { get; set; }

		/// <summary>
		/// only for debug
		/// </summary>
		public override string ToString()
		{
			// Emits a JSON-shaped string under the same keys Create reads, including the
			// snake-case "bonus_cp", with string values placed as they are between quotes.
			string[] items = new string[]
			{ 
				"\"productId\":\"" + this.ProductId + "\"",
				"\"storeType\":" + this.StoreType.ToString(),
				"\"name\":\"" + this.Name + "\"",
				"\"description\":\"" + this.Description + "\"",
				"\"storePrice\":" + this.StorePrice.ToString(),
				"\"cp\":" + this.Cp.ToString(),
				"\"bonus_cp\":" + this.BonusCp.ToString(),
				"\"available\":" + (this.Available ? "true" : "false"),
				"\"iconPath\":\"" + this.IconPath + "\""
			};
			return "{" + string.Join(",", items) + "}";
		}

		/// <summary>
		/// JsonDataを展開し、インスタンスを構築します.
		/// </summary>
		/// <param name="jsonData">JsonData</param>
		/// <returns>インスタンス</returns>
		public static MasterBillingInfo Create(JsonData jsonData)
		{
			// A null tree gives null rather than an empty instance, so callers of Create,
			// CreateList and Parse must check the result.
			if (jsonData == null)
			{
				return null;
			}
			// Each key below is optional: an absent key leaves the property at its default (null,
			// 0 or false), and a present key is converted with a LitJson cast, so its JSON type
			// has to match the property.
			MasterBillingInfo masterBillingInfo = new MasterBillingInfo();
			JsonData productIdData;
			if (jsonData.TryGetValue("productId", out productIdData))
			{
				masterBillingInfo.ProductId = (string)productIdData;
			}
			JsonData storeTypeData;
			if (jsonData.TryGetValue("storeType", out storeTypeData))
			{
				masterBillingInfo.StoreType = (int)storeTypeData;
			}
			JsonData nameData;
			if (jsonData.TryGetValue("name", out nameData))
			{
				masterBillingInfo.Name = (string)nameData;
			}
			JsonData descriptionData;
			if (jsonData.TryGetValue("description", out descriptionData))
			{
				masterBillingInfo.Description = (string)descriptionData;
			}
			JsonData storePriceData;
			if (jsonData.TryGetValue("storePrice", out storePriceData))
			{
				masterBillingInfo.StorePrice = (int)storePriceData;
			}
			JsonData cpData;
			if (jsonData.TryGetValue("cp", out cpData))
			{
				masterBillingInfo.Cp = (int)cpData;
			}
			JsonData bonusCpData;
			// This server key is snake-case, unlike the camelCase keys around it; renaming it must
			// be mirrored in ToString.
			if (jsonData.TryGetValue("bonus_cp", out bonusCpData))
			{
				masterBillingInfo.BonusCp = (int)bonusCpData;
			}
			JsonData availableData;
			if (jsonData.TryGetValue("available", out availableData))
			{
				masterBillingInfo.Available = (bool)availableData;
			}
			JsonData iconPathData;
			if (jsonData.TryGetValue("iconPath", out iconPathData))
			{
				masterBillingInfo.IconPath = (string)iconPathData;
			}
			return masterBillingInfo;
		}

		/// <summary>
		/// JsonDataリストからインスタンスのリストを構築します.
		/// </summary>
		/// <param name="jsonData">JsonDataのリスト</param>
		/// <returns>インスタンスのリスト</returns>
		public static List<MasterBillingInfo> CreateList(JsonData jsonData)
		{
			// Null input gives null, an empty array gives an empty list, and each element goes
			// through Create in order, so a null element shows up as a null entry.
			if (jsonData == null)
			{
				return null;
			}
			var masterBillingInfoList = new List<MasterBillingInfo>();
			for (int index = 0; index < jsonData.Count; index++)
			{
				masterBillingInfoList.Add(MasterBillingInfo.Create(jsonData[index]));
			}
			return masterBillingInfoList;
		}

		/// <summary>
		/// JSON文字列からインスタンスを構築します.
		/// </summary>
		/// <param name="json">JSON文字列</param>
		/// <returns>インスタンス</returns>
		public static MasterBillingInfo Parse(string json)
		{
			// JsonMapper.ToObject builds the LitJson tree from the text, which Create then copies
			// into a new instance.
			return MasterBillingInfo.Create(JsonMapper.ToObject(json));
		}

		/// <summary>
		/// JSON文字列からインスタンスのリストを構築します.
		/// </summary>
		/// <param name="json">JSON文字列</param>
		/// <returns>インスタンスのリスト</returns>
		public static List<MasterBillingInfo> ParseList(string json)
		{
			// The text has to hold a JSON array, since CreateList reads Count and indexes the tree
			// by position.
			return MasterBillingInfo.CreateList(JsonMapper.ToObject(json));
		}
	}
}
