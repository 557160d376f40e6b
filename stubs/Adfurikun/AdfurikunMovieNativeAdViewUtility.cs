// Stand-in for the Adfurikun native-ad view utility: no ad network is reached; the frame and the view's state are remembered and printed.
using System;
using System.Collections;
using UnityEngine;

public class AdfurikunMovieNativeAdViewUtility : MonoBehaviour
{
	/// <summary>The view's last state: loaded, playing, hidden, paused, ...</summary>
	public string state = "none";
	public string frame = "";

	void SetState (string value)
	{
		state = value;
		Console.WriteLine ("ad: native view " + value);
	}

	public void loadMovieNativeAdView ()
	{
		SetState ("loaded");
		GameObject.Find ("AdfuriNative")?.SendMessage ("MovieNativeAdViewCallback", new ArrayList { 0, "standin", "" });
	}

	public void setMovieNativeAdViewFrame (int x, int y, int width, int height)
	{
		frame = x + "," + y + " " + width + "x" + height;
		Console.WriteLine ("ad: native view frame " + frame);
	}

	public void setMovieNativeAdView (int x, int y, int width, int height)
	{
		setMovieNativeAdViewFrame (x, y, width, height);
	}

	public void playMovieNativeAdView ()
	{
		SetState ("playing");
	}

	public void hideMovieNativeAdView ()
	{
		SetState ("hidden");
	}

	public void pauseMovieNativeAdView ()
	{
		SetState ("paused");
	}

	public void stopAutoReload ()
	{
		SetState ("auto reload stopped");
	}

	public void startAutoReload ()
	{
		SetState ("auto reload started");
	}

	public void disposeResource ()
	{
		SetState ("disposed");
	}
}
