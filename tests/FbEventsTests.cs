/*
 * Checks the static FbEvents raise methods. Each raise reaches the subscribers of its own event
 * with the value it was given, in the order of the raises. Raising with no subscribers must not
 * throw.
 */
using System.Collections.Generic;
using Xunit;

public class FbEventsTests
{
    [Fact]
    public void EachRaise_ReachesItsSubscribers_WithItsValues()
    {
        // Handlers append to one list, so a single Assert.Equal checks which events fired, their
        // order and their arguments. The List and FbUser arguments are compared with Equals, so
        // the assertion needs the raises to pass on the values given to them.
        List<object> got = new List<object>();
        FbEvents.LoginComplete login = delegate { got.Add("login"); };
        FbEvents.ShareSuccess share = delegate { got.Add("share"); };
        FbEvents.PageIsLiked liked = delegate(bool isLiked) { got.Add(isLiked); };
        FbEvents.FriendsLoaded friends = delegate(List<FbUser> list) { got.Add(list); };
        FbEvents.UserInfoLoaded user = delegate(FbUser info) { got.Add(info); };
        FbEvents.InviteComplete invite = delegate(bool success) { got.Add(success); };
        FbEvents.ErrorMessage error = delegate(string message) { got.Add(message); };
        FbEvents.onLoginComplete += login;
        FbEvents.onShareSuccess += share;
        FbEvents.onPageIsLiked += liked;
        FbEvents.onFriendsLoaded += friends;
        FbEvents.onUserInfoLoaded += user;
        FbEvents.onInviteComplete += invite;
        FbEvents.onErrorMessage += error;
        // The events are static, so the finally block removes every handler; otherwise these
        // handlers would still fire in later tests.
        try
        {
            FbUser player = new FbUser();
            List<FbUser> list = new List<FbUser>();
            FbEvents.loginComplete();
            FbEvents.shareSuccess();
            FbEvents.pageIsLiked(true);
            FbEvents.friendsLoaded(list);
            FbEvents.userInfoLoaded(player);
            FbEvents.inviteComplete(false);
            FbEvents.errorMessage("offline");
            Assert.Equal(new object[] { "login", "share", true, list, player, false, "offline" }, got);
        }
        finally
        {
            FbEvents.onLoginComplete -= login;
            FbEvents.onShareSuccess -= share;
            FbEvents.onPageIsLiked -= liked;
            FbEvents.onFriendsLoaded -= friends;
            FbEvents.onUserInfoLoaded -= user;
            FbEvents.onInviteComplete -= invite;
            FbEvents.onErrorMessage -= error;
        }
    }

    [Fact]
    public void Raises_WithNoSubscriber_DoNothing()
    {
        FbEvents.loginComplete();
        FbEvents.shareSuccess();
        FbEvents.pageIsLiked(true);
        FbEvents.friendsLoaded(new List<FbUser>());
        FbEvents.userInfoLoaded(new FbUser());
        FbEvents.inviteComplete(true);
        FbEvents.errorMessage("offline");
    }
}
