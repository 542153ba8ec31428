/*
 * Carries one recorded shot as sent by the server and turns its packed fields into objects the
 * game can replay. Parse and ParseList turn JSON text into a LitJson tree, and Create copies each
 * known key into the properties, accepting either whole or fractional JSON numbers for the double
 * fields. GetRecordShot decodes the comma-separated PathData string into a RecordedShot of timed
 * positions, and GetCurveData resolves CurveType and CurveLevel against the ShotCurveTable master
 * data. Both getters only read properties, so they must run after Create or the constructor has
 * filled PathData, CurveType and CurveLevel.
 */
using IxreLix.Network;
using LitJson;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace IxreLix.Network
{
	/// <summary>
	/// [GET/POST] /ShotRecordApi/* のCommon情報クラス
	/// </summary>
	[Serializable]
	public class ShotRecordInfo
	{
		/// <summary>
		/// 空のインスタンスを生成します.
		/// </summary>
		public ShotRecordInfo()
		{
		}

		/// <summary>
		/// 引数付きのコンストラクタ
		/// </summary>
		/// <param name="holePlayRecordId">HolePlayRecordId</param>
		/// <param name="shotNumber">ShotNumber</param>
		/// <param name="shotDirection">ShotDirection</param>
		/// <param name="clubType">ClubType</param>
		/// <param name="curveType">CurveType</param>
		/// <param name="curveLevel">CurveLevel</param>
		/// <param name="skill">Skill</param>
		/// <param name="skillLevel">SkillLevel</param>
		/// <param name="shotPower">ShotPower</param>
		/// <param name="shotImpact">ShotImpact</param>
		/// <param name="shotImpactRate">ShotImpactRate</param>
		/// <param name="spinPower">SpinPower</param>
		/// <param name="spinDirectionX">SpinDirectionX</param>
		/// <param name="spinDirectionY">SpinDirectionY</param>
		/// <param name="pathData">PathData</param>
		/// <param name="lieType">LieType</param>
		/// <param name="playPoint">PlayPoint</param>
		/// <param name="windForceVector">WindForceVector</param>
		/// <param name="windVelocity">WindVelocity</param>
		/// <param name="windDirection">WindDirection</param>
		public ShotRecordInfo(
			int holePlayRecordId,
			int shotNumber,
			double shotDirection,
			int clubType,
			int curveType,
			int curveLevel,
			int? skill,
			int? skillLevel,
			double shotPower,
			double shotImpact,
			double shotImpactRate,
			int spinPower,
			double spinDirectionX,
			double spinDirectionY,
			string pathData,
			int lieType,
			string playPoint,
			string windForceVector,
			double windVelocity,
			string windDirection)
		{
			// All twenty properties are assigned; Skill and SkillLevel accept null.
			HolePlayRecordId = holePlayRecordId;
			ShotNumber = shotNumber;
			ShotDirection = shotDirection;
			ClubType = clubType;
			CurveType = curveType;
			CurveLevel = curveLevel;
			Skill = skill;
			SkillLevel = skillLevel;
			ShotPower = shotPower;
			ShotImpact = shotImpact;
			ShotImpactRate = shotImpactRate;
			SpinPower = spinPower;
			SpinDirectionX = spinDirectionX;
			SpinDirectionY = spinDirectionY;
			PathData = pathData;
			LieType = lieType;
			PlayPoint = playPoint;
			WindForceVector = windForceVector;
			WindVelocity = windVelocity;
			WindDirection = windDirection;

		}
		// パス情報
		public RecordedShot GetRecordShot()
		{
			var shot = new RecordedShot();
			// 分解
			string[] pathList = PathData.Split(',');
			// Skip(1) drops the landing time and Take(Length-1) keeps everything after it, so
			// paths always has exactly one element fewer than pathList.
			string[] paths = pathList.Skip(1).Take(pathList.Length-1).ToArray();
			// Each step reads four entries, so the remainder after the landing time must be a
			// multiple of four; otherwise the last step indexes past the end and throws
			// IndexOutOfRangeException, and an empty entry such as one from a trailing comma makes
			// float.Parse throw FormatException.
			for(int ii = 0 ; ii < paths.Length ; ii += 4 )
			{
				// Invariant culture keeps the period as decimal separator whatever the device
				// locale, so "0.1" is not misread where a comma is the decimal mark.
				float time =float.Parse(paths[ii+0], CultureInfo.InvariantCulture);
				float posx =float.Parse(paths[ii+1], CultureInfo.InvariantCulture);
				float posy =float.Parse(paths[ii+2], CultureInfo.InvariantCulture);
				float posz =float.Parse(paths[ii+3], CultureInfo.InvariantCulture);
				// Points are added in the order they appear in the string; nothing here sorts them
				// by time.
				shot.AddPoint(time, new Vector3(posx, posy, posz));
			}
			// The first entry is parsed only after all points, but any parse failure aborts the
			// whole call, so no partly filled RecordedShot is returned.
			shot.TimeToLanding =float.Parse(pathList[0], CultureInfo.InvariantCulture);
			return shot;
		}

		// カーブ情報
		public SHOT_CURVE_DATA GetCurveData()
		{
			// Reads the ShotCurveTable from the MasterDataManager instance and finds the entry
			// matching this shot's curve type and level; CurveType is stored as a plain int and
			// cast to ShotCurveTypeEnum only for this lookup.
			ShotCurveTable shotCurveTable = MasterDataManager.Instance.Get<ShotCurveTable>();
			return shotCurveTable.FindByCurveTypeLevel((ShotCurveTypeEnum)CurveType, CurveLevel);
		}

		/// <summary>
		/// ホールプレイ記録ID
		/// </summary>
		public int HolePlayRecordId { get; set; }
		/// <summary>
		/// ショット順
		/// </summary>
		public int ShotNumber { get; set; }
		/// <summary>
		/// ショット時方向
		/// </summary>
		public double ShotDirection { get; set; }
		/// <summary>
		/// ショットクラブ
		/// </summary>
		public int ClubType { get; set; }
		/// <summary>
		/// カーブタイプ
		/// </summary>
		public int CurveType { get; set; }
		/// <summary>
		/// カーブ
		/// </summary>
		public int CurveLevel { get; set; }
		/// <summary>
		/// スキル
		/// </summary>
		public int? Skill { get; set; }
		/// <summary>
		/// スキルレベル
		/// </summary>
		public int? SkillLevel { get; set; }
		/// <summary>
		/// ショットパワー
		/// </summary>
		public double ShotPower { get; set; }
		/// <summary>
		/// ショットインパクト
		/// </summary>
		public double ShotImpact { get; set; }
		/// <summary>
		/// ショットインパクト率
		/// </summary>
		public double ShotImpactRate { get; set; }
		/// <summary>
		/// スピン係数
		/// </summary>
		public int SpinPower { get; set; }
		/// <summary>
		/// スピン方向X
		/// </summary>
		public double SpinDirectionX { get; set; }
		/// <summary>
		/// スピン方向Y
		/// </summary>
		public double SpinDirectionY { get; set; }
		/// <summary>
		/// パスデータ
		/// </summary>
		public string PathData { get; set; }
		/// <summary>
		/// ライタイプ
		/// </summary>
		public int LieType { get; set; }
		/// <summary>
		/// ポイント
		/// </summary>
		public string PlayPoint { get; set; }
		/// <summary>
		/// 風ベクトル
		/// </summary>
		public string WindForceVector { get; set; }
		/// <summary>
		/// 風力
		/// </summary>
		public double WindVelocity { get; set; }
		/// <summary>
		/// 風向
		/// </summary>
		public string WindDirection { get; set; }
		/// <summary>
		/// only for debug
		/// </summary>
		public override string ToString()
		{
			// Uses the same keys Create reads; Skill and SkillLevel print as null when empty, and
			// the double values use the default ToString rather than the invariant culture used
			// when decoding PathData.
			string[] items = new string[]
			{ 
				"\"holePlayRecordId\":" + this.HolePlayRecordId.ToString(),
				"\"shotNumber\":" + this.ShotNumber.ToString(),
				"\"shotDirection\":" + this.ShotDirection.ToString(),
				"\"clubType\":" + this.ClubType.ToString(),
				"\"curveType\":" + this.CurveType.ToString(),
				"\"curveLevel\":" + this.CurveLevel.ToString(),
				"\"skill\":" + (this.Skill.HasValue ? this.Skill.ToString() : "null"),
				"\"skillLevel\":" + (this.SkillLevel.HasValue ? this.SkillLevel.ToString() : "null"),
				"\"shotPower\":" + this.ShotPower.ToString(),
				"\"shotImpact\":" + this.ShotImpact.ToString(),
				"\"shotImpactRate\":" + this.ShotImpactRate.ToString(),
				"\"spinPower\":" + this.SpinPower.ToString(),
				"\"spinDirectionX\":" + this.SpinDirectionX.ToString(),
				"\"spinDirectionY\":" + this.SpinDirectionY.ToString(),
				"\"pathData\":\"" + this.PathData + "\"",
				"\"lieType\":" + this.LieType.ToString(),
				"\"playPoint\":\"" + this.PlayPoint + "\"",
				"\"windForceVector\":\"" + this.WindForceVector + "\"",
				"\"windVelocity\":" + this.WindVelocity.ToString(),
				"\"windDirection\":\"" + this.WindDirection + "\""
			};
			return "{" + string.Join(",", items) + "}";
		}

		/// <summary>
		/// JsonDataを展開し、インスタンスを構築します.
		/// </summary>
		/// <param name="jsonData">JsonData</param>
		/// <returns>インスタンス</returns>
		public static ShotRecordInfo Create(JsonData jsonData)
		{
			// A null tree gives null rather than an empty instance, so callers must check the
			// result.
			if (jsonData == null)
			{
				return null;
			}
			// Every key is optional: an absent key leaves its property at the default, so a
			// missing pathData leaves PathData null and GetRecordShot would then throw.
			var shotRecordInfo = new ShotRecordInfo();
			JsonData holePlayRecordIdData;
			if (jsonData.TryGetValue("holePlayRecordId", out holePlayRecordIdData))
			{
				shotRecordInfo.HolePlayRecordId = (int)holePlayRecordIdData;
			}
			JsonData shotNumberData;
			if (jsonData.TryGetValue("shotNumber", out shotNumberData))
			{
				shotRecordInfo.ShotNumber = (int)shotNumberData;
			}
			JsonData shotDirectionData;
			if (jsonData.TryGetValue("shotDirection", out shotDirectionData))
			{
				// LitJson keeps a whole JSON number such as 45 as an int and 45.5 as a double, so
				// IsDouble picks the matching cast; the int result widens to double, turning 45
				// into 45.0.
				if (shotDirectionData != null && shotDirectionData.IsDouble)
				{
					shotRecordInfo.ShotDirection = (double)shotDirectionData;
				}
				else
				{
					shotRecordInfo.ShotDirection = (int)shotDirectionData;
				}
			}
			JsonData clubTypeData;
			if (jsonData.TryGetValue("clubType", out clubTypeData))
			{
				shotRecordInfo.ClubType = (int)clubTypeData;
			}
			JsonData curveTypeData;
			if (jsonData.TryGetValue("curveType", out curveTypeData))
			{
				shotRecordInfo.CurveType = (int)curveTypeData;
			}
			JsonData curveLevelData;
			if (jsonData.TryGetValue("curveLevel", out curveLevelData))
			{
				shotRecordInfo.CurveLevel = (int)curveLevelData;
			}
			JsonData skillData;
			if (jsonData.TryGetValue("skill", out skillData))
			{
				// A key that is present but JSON null and a missing key both end with Skill null;
				// any other value is cast to int and wrapped.
				shotRecordInfo.Skill = skillData == null ? (int?)null : (int)skillData;
			}
			else
			{
				shotRecordInfo.Skill = null;
			}
			JsonData skillLevelData;
			if (jsonData.TryGetValue("skillLevel", out skillLevelData))
			{
				// Same null handling as Skill: JSON null and an absent key both give null.
				shotRecordInfo.SkillLevel = skillLevelData == null ? (int?)null : (int)skillLevelData;
			}
			else
			{
				shotRecordInfo.SkillLevel = null;
			}
			JsonData shotPowerData;
			if (jsonData.TryGetValue("shotPower", out shotPowerData))
			{
				// Same int-or-double handling as ShotDirection; the pattern repeats for
				// ShotImpact, ShotImpactRate, SpinDirectionX, SpinDirectionY and WindVelocity.
				if (shotPowerData != null && shotPowerData.IsDouble)
				{
					shotRecordInfo.ShotPower = (double)shotPowerData;
				}
				else
				{
					shotRecordInfo.ShotPower = (int)shotPowerData;
				}
			}
			JsonData shotImpactData;
			if (jsonData.TryGetValue("shotImpact", out shotImpactData))
			{
				if (shotImpactData != null && shotImpactData.IsDouble)
				{
					shotRecordInfo.ShotImpact = (double)shotImpactData;
				}
				else
				{
					shotRecordInfo.ShotImpact = (int)shotImpactData;
				}
			}
			JsonData shotImpactRateData;
			if (jsonData.TryGetValue("shotImpactRate", out shotImpactRateData))
			{
				if (shotImpactRateData != null && shotImpactRateData.IsDouble)
				{
					shotRecordInfo.ShotImpactRate = (double)shotImpactRateData;
				}
				else
				{
					shotRecordInfo.ShotImpactRate = (int)shotImpactRateData;
				}
			}
			JsonData spinPowerData;
			if (jsonData.TryGetValue("spinPower", out spinPowerData))
			{
				// SpinPower is an int property, so unlike the spin directions it takes only the
				// int cast and needs a whole JSON number.
				shotRecordInfo.SpinPower = (int)spinPowerData;
			}
			JsonData spinDirectionXData;
			if (jsonData.TryGetValue("spinDirectionX", out spinDirectionXData))
			{
				if (spinDirectionXData != null && spinDirectionXData.IsDouble)
				{
					shotRecordInfo.SpinDirectionX = (double)spinDirectionXData;
				}
				else
				{
					shotRecordInfo.SpinDirectionX = (int)spinDirectionXData;
				}
			}
			JsonData spinDirectionYData;
			if (jsonData.TryGetValue("spinDirectionY", out spinDirectionYData))
			{
				if (spinDirectionYData != null && spinDirectionYData.IsDouble)
				{
					shotRecordInfo.SpinDirectionY = (double)spinDirectionYData;
				}
				else
				{
					shotRecordInfo.SpinDirectionY = (int)spinDirectionYData;
				}
			}
			JsonData pathDataData;
			if (jsonData.TryGetValue("pathData", out pathDataData))
			{
				// PathData is kept as the raw comma-separated string and is decoded only when
				// GetRecordShot is called.
				shotRecordInfo.PathData = (string)pathDataData;
			}
			JsonData lieTypeData;
			if (jsonData.TryGetValue("lieType", out lieTypeData))
			{
				shotRecordInfo.LieType = (int)lieTypeData;
			}
			JsonData playPointData;
			if (jsonData.TryGetValue("playPoint", out playPointData))
			{
				shotRecordInfo.PlayPoint = (string)playPointData;
			}
			JsonData windForceVectorData;
			if (jsonData.TryGetValue("windForceVector", out windForceVectorData))
			{
				shotRecordInfo.WindForceVector = (string)windForceVectorData;
			}
			JsonData windVelocityData;
			if (jsonData.TryGetValue("windVelocity", out windVelocityData))
			{
				if (windVelocityData != null && windVelocityData.IsDouble)
				{
					shotRecordInfo.WindVelocity = (double)windVelocityData;
				}
				else
				{
					shotRecordInfo.WindVelocity = (int)windVelocityData;
				}
			}
			JsonData windDirectionData;
			if (jsonData.TryGetValue("windDirection", out windDirectionData))
			{
				shotRecordInfo.WindDirection = (string)windDirectionData;
			}
			return shotRecordInfo;
		}

		/// <summary>
		/// JsonDataリストからインスタンスのリストを構築します.
		/// </summary>
		/// <param name="jsonData">JsonDataのリスト</param>
		/// <returns>インスタンスのリスト</returns>
		public static List<ShotRecordInfo> CreateList(JsonData jsonData)
		{
			if (jsonData == null)
			{
				return null;
			}
			var shotRecordInfoList = new List<ShotRecordInfo>();
			// Each element goes through Create in order, so a null element becomes a null entry,
			// and an empty array gives an empty list.
			for (int i = 0; i < jsonData.Count; i++)
			{
				shotRecordInfoList.Add(ShotRecordInfo.Create(jsonData[i]));
			}
			return shotRecordInfoList;
		}

		/// <summary>
		/// JSON文字列からインスタンスを構築します.
		/// </summary>
		/// <param name="json">JSON文字列</param>
		/// <returns>インスタンス</returns>
		public static ShotRecordInfo Parse(string json)
		{
			// JsonMapper.ToObject builds the LitJson tree from the text, which Create then copies
			// into a new instance.
			return ShotRecordInfo.Create(JsonMapper.ToObject(json));
		}

		/// <summary>
		/// JSON文字列からインスタンスのリストを構築します.
		/// </summary>
		/// <param name="json">JSON文字列</param>
		/// <returns>インスタンスのリスト</returns>
		public static List<ShotRecordInfo> ParseList(string json)
		{
			// The text has to hold a JSON array, since CreateList reads Count and indexes the tree
			// by position.
			return ShotRecordInfo.CreateList(JsonMapper.ToObject(json));
		}
	}
}
