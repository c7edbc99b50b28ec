/*
 * Keeps a share-enabled flag cached in memory and persisted in PlayerPrefs, and opens the native
 * share sheet with text and an image. ShareMedia stores the canvas to hide in static state, which
 * FinishedShare reads when the sheet's callback fires, before the caller's endCallback runs.
 */
using UnityEngine;
using VoxelBusters.NativePlugins;
using VoxelBusters.NativePlugins.Internal;
using System;

public static class SocialShareState
{ 
	public const string SOCIAL_SHARE_ENABLED_KEY = "SOCIAL_SHARE_ENABLED";

	static bool? _socialShareEnabled;
	static CanvasGroup canvasToDisable;
	public static bool socialShareEnabled
	{ 
		get 
		{
			if ( _socialShareEnabled == null ) 
			{
				// With no stored key the cache is still null here, so 0 is written and the flag
				// reads false on first access.
				if ( !PlayerPrefs.HasKey( SOCIAL_SHARE_ENABLED_KEY ) )
					PlayerPrefs.SetInt( SOCIAL_SHARE_ENABLED_KEY, _socialShareEnabled == true ? 1 : 0 );

				_socialShareEnabled = PlayerPrefs.GetInt( SOCIAL_SHARE_ENABLED_KEY ) == 1;
			}

			return _socialShareEnabled.Value;
		}
		set 
		{
			_socialShareEnabled = value;
			PlayerPrefs.SetInt( SOCIAL_SHARE_ENABLED_KEY, _socialShareEnabled.Value ? 1 : 0 );
		}
	}

	public static void ShareMedia( string message, Texture2D texture, CanvasGroup toDisable = null, Action endCallback = null )
	{
		Debug.Log( "ShareMedia" );
		// A later call made before the sheet closes replaces this canvas for both callbacks.
		canvasToDisable = toDisable;
		ShareSheet sharingMedia = new ShareSheet();
        sharingMedia.Text = message;
        sharingMedia.AttachImage( texture );
        sharingMedia.URL = null;
		NPBinding.UI.SetPopoverPointAtLastTouchPosition();
		NPBinding.Sharing.ShowView( sharingMedia, result => { FinishedShare( result ); endCallback?.Invoke(); } );
	}

    public static void FinishedShare( eShareResult _result ) 
	{
		if ( canvasToDisable != null ) 
		{
			canvasToDisable.alpha        = 0f;
			canvasToDisable.interactable = false;
		}
	}
}
