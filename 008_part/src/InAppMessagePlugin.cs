using System;
using System.Runtime.InteropServices;
using InAppMessagesControl;

public partial class FmWpfInAppImpl : IDisposable
{
    private static FmWpfInAppImpl fmWpfInAppImpl = null;
    private InAppMessageInfo mWpfMessageInfo;

    private FmWpfInAppImpl()
    {
    }

    public static FmWpfInAppImpl GetInstance ()
    {
        // Built on the first call; every later call returns that same instance.
        if (fmWpfInAppImpl == null) {
            fmWpfInAppImpl = new FmWpfInAppImpl() ;
        }
        return fmWpfInAppImpl ;
    }

    // [CreateFmInApp]: Takes the initialized parameters and uses them to create the In-App message
    // based on its style.
    public unsafe void CreateFmInApp (InterOpInterface* interOpCommInterface) {
        // Runs before createInApp, which receives mWpfMessageInfo as it stands after this
        // conversion.
        ConvertToWpfMessageInfo(interOpCommInterface);
        InAppMessage.createInApp(mWpfMessageInfo, new FmInAppCommunication(interOpCommInterface));
    }
    #region IDisposable Members

    protected virtual void Dispose( [MarshalAs(UnmanagedType.U1)] bool disposing) {
    }

    public void Dispose() {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    #endregion
}

/**[FmInAppCommunication]*: A Helper class that would be used to communicate with the Native sdk during runtime.
        It holds the details of the InterOp parameter passed which is used in callbacks whenever some action needs to be performed*/
public partial class FmInAppCommunication : IFmInAppCommunication
{
    private unsafe InterOpInterface* mInterOpComm;

    public unsafe FmInAppCommunication(InterOpInterface* interOpComm) {
        // Only the pointer is kept, so the native interface must stay valid for as long as this
        // helper can make callbacks.
        this.mInterOpComm = interOpComm;
    }
}
