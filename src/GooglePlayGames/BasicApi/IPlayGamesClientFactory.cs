using System;

namespace GooglePlayGames.BasicApi
{
	/// <summary>
	/// Delegate invoked when a multiplayer invitation is received.
	/// </summary>
	public delegate void InvitationReceivedDelegate(GooglePlayGames.BasicApi.Multiplayer.Invitation invitation, bool shouldAutoAccept);
}
