// Stand-in for the Android ad plug-in (MobclixAndroid, MobclixAndroidManager): no ads are shown.
using System;
using UnityEngine;

public static class MobclixAndroid
{
	public static void destroyBanner ()
	{
		Engine.Report("ad banner removed");
	}
}

public static class MobclixAndroidManager
{
	public static Action<string> adDidFailEvent;
}
