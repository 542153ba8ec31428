/*
 * Reports conversion and remarketing events to AdWords Java reporter classes on Android through
 * Unity's Java bridge. Each public method supplies a fixed label, and for remarketing a fixed
 * screen name, to one of two private senders. Both senders do nothing while IsDisable is true;
 * otherwise they fetch the application context and call the reporter's static
 * reportWithConversionId with the shared conversionId.
 */
using UnityEngine;

public static class GoogleAdWords
{
	private static readonly string conversionId = "YOUR_CONVERSION_ID";

	private static readonly string remarketingScreenNameTapToStart = "Tap_to_Start";

	private static readonly string remarketingScreenNameTutorialFinish = "tutorial_kanryo";

	private static readonly string remarketingScreenNamePurchaseFinish = "kakin_kanryo";

	private static readonly string conversionLabelInstall = "YOUR_INSTALL_CONVERSION_LABEL";

	private static readonly string conversionLabelPurchase = "YOUR_PURCHASE_CONVERSION_LABEL";

	private static readonly string remarketingLabelTapToStart = "YOUR_TAP_TO_START_REMARKETING_LABEL";

	private static readonly string remarketingLabelTutorialFinish = "YOUR_TUTORIAL_FINISH_REMARKETING_LABEL";

	private static readonly string remarketingLabelPurchaseFinish = "YOUR_PURCHASE_FINISH_REMARKETING_LABEL";

	/// <summary>
	/// Defaults to false; while true, all five public report methods return without calling into
	/// Java.
	/// </summary>
	public static bool IsDisable { get; set; }

	private static AndroidJavaObject GetUnityContext()
	{
		// Reads the current Activity from Unity's player class; its application context is
		// returned.
		AndroidJavaObject androidJavaObject = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
		return androidJavaObject.Call<AndroidJavaObject>("getApplicationContext", new object[0]);
	}

	private static void Conversion(string label, string value, bool isRepeatable)
	{
		if (IsDisable)
		{
			return;
		}
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.google.ads.conversiontracking.AdWordsConversionReporter");
		// The array order must match the Java method's parameter order.
		androidJavaClass.CallStatic("reportWithConversionId", new object[]
		{
			GetUnityContext(),
			conversionId,
			label,
			value,
			isRepeatable
		});
	}

	private static void Remarketing(string label, string screenName)
	{
		if (IsDisable)
		{
			return;
		}
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.google.ads.conversiontracking.AdWordsRemarketingReporter");
		// Same Java method name as the conversion reporter, but it takes a screen name instead of
		// a value and a repeat flag.
		androidJavaClass.CallStatic("reportWithConversionId", new object[]
		{
			GetUnityContext(),
			conversionId,
			label,
			screenName
		});
	}

	public static void ConversionInstall()
	{
		// Install reports the fixed value "1" with isRepeatable false.
		string value = "1";
		Conversion(conversionLabelInstall, value, false);
	}

	public static void ConversionPurchase(string value)
	{
		// Purchases pass the caller's value with isRepeatable true.
		Conversion(conversionLabelPurchase, value, true);
	}

	public static void RemarketingTapToStart()
	{
		Remarketing(remarketingLabelTapToStart, remarketingScreenNameTapToStart);
	}

	public static void RemarketingTutorialFinish()
	{
		Remarketing(remarketingLabelTutorialFinish, remarketingScreenNameTutorialFinish);
	}

	public static void RemarketingPurchaseFinish()
	{
		Remarketing(remarketingLabelPurchaseFinish, remarketingScreenNamePurchaseFinish);
	}
}
