using InAppMessagesControl;

public partial class FmWpfInAppImpl
{
    // [ConvertToWpfMessageInfo]: Copies the message parameters of the native interface into mWpfMessageInfo.
    private unsafe void ConvertToWpfMessageInfo(InterOpInterface* interOpCommInterface)
    {
        mWpfMessageInfo = new InAppMessageInfo {
            Title = new string(interOpCommInterface->title),
            Message = new string(interOpCommInterface->message),
            ActionText = new string(interOpCommInterface->actionText)
        };
    }
}

// The message UI's callbacks, passed on to the native sdk with its context.
public partial class FmInAppCommunication
{
    public unsafe void OnActionClicked() {
        if (mInterOpComm->onActionClicked != null)
            ((delegate* unmanaged[Cdecl]<void*, void>)mInterOpComm->onActionClicked)(mInterOpComm->context);
    }

    public unsafe void OnMessageClosed() {
        if (mInterOpComm->onMessageClosed != null)
            ((delegate* unmanaged[Cdecl]<void*, void>)mInterOpComm->onMessageClosed)(mInterOpComm->context);
    }
}
