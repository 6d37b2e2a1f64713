// Stand-in for the native host's InterOpInterface struct, which the host hands to 008
// (FmWpfInAppImpl.CreateFmInApp): the in-app message to show and the host's callbacks for it.
// Strings are the host's NUL-terminated UTF-16 (wchar_t) strings; the host keeps the struct alive
// for as long as the message can call back.
public unsafe struct InterOpInterface
{
	public char* title;
	public char* message;
	// Label of the message's action button; null or empty for a message without one.
	public char* actionText;
	// The host's own object, handed back on each callback.
	public void* context;
	// The host's callbacks, void (__cdecl *)(void* context): when the action button is clicked, then when
	// the message is closed (either may be null).
	public void* onActionClicked;
	public void* onMessageClosed;
}
