namespace GooglePlayGames.BasicApi {
  /// <summary>
  /// InvitationReceived callback type. Called in response to receiving an
  /// invitation. Callback is only valid for the duration of the session which
  /// it was associated with.
  /// </summary>
  public delegate void InvitationReceivedDelegate(
      GooglePlayGames.BasicApi.Multiplayer.Invitation invitation,
      bool shouldAutoAccept);
}
