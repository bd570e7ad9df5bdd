/*
 * Static event hub: each static method raises the event of the same name with its argument. The
 * null check means nothing happens when no handler is subscribed.
 */
using UnityEngine;
using System.Collections.Generic;

public class FbEvents : MonoBehaviour
{
	public delegate void LoginComplete();
	/// <summary>
	/// Static events keep their subscribers referenced, so subscribers must unsubscribe when
	/// destroyed.
	/// </summary>
	public static event LoginComplete onLoginComplete;

	public delegate void ShareSuccess();
	public static event ShareSuccess onShareSuccess;

	public delegate void PageIsLiked(bool isLiked);
	public static event PageIsLiked onPageIsLiked;

	public delegate void FriendsLoaded(List<FbUser> friends);
	public static event FriendsLoaded onFriendsLoaded;

	public delegate void UserInfoLoaded(FbUser user);
	public static event UserInfoLoaded onUserInfoLoaded;

	public delegate void InviteComplete(bool success);
	public static event InviteComplete onInviteComplete;

	public delegate void ErrorMessage(string message);
	public static event ErrorMessage onErrorMessage;

	public static void loginComplete()
	{
		// Raising a null event throws NullReferenceException, so every raise is guarded.
		if(onLoginComplete != null)
		{
			onLoginComplete();
		}
	}

	public static void shareSuccess()
	{
		if(FbEvents.onShareSuccess != null)
		{
			FbEvents.onShareSuccess();
		}
	}

	public static void pageIsLiked(bool isLiked)
	{
		if(FbEvents.onPageIsLiked != null)
		{
			FbEvents.onPageIsLiked(isLiked);
		}
	}

	public static void friendsLoaded(List<FbUser> friends)
	{
		if(FbEvents.onFriendsLoaded != null)
		{
			FbEvents.onFriendsLoaded(friends);
		}
	}

	public static void userInfoLoaded(FbUser user)
	{
		if(FbEvents.onUserInfoLoaded != null)
		{
			FbEvents.onUserInfoLoaded(user);
		}
	}

	public static void inviteComplete(bool success)
	{
		if(onInviteComplete != null)
		{
			onInviteComplete(success);
		}
	}

	public static void errorMessage(string message)
	{
		if(onErrorMessage != null)
		{
			onErrorMessage(message);
		}
	}
}
