/*
 * Receives the XSLT transformer's warnings, errors and fatal errors and reports them to the shared
 * FMXSLTJavaLayer instance. getExceptionMessage first picks one text out of the exception's own
 * message, its wrapped exception and its cause. When the exception carries a locator the report
 * includes public id, system id, line and column; otherwise only the bare text is sent. Only
 * fatalError rethrows, so warning and error return normally.
 */
using System;
using FMXSLTJava;
using java.lang;
using javax.xml.transform;

public class FMTransformerEventHandler : java.lang.Object, javax.xml.transform.ErrorListener
{
    private string getExceptionMessage(javax.xml.transform.TransformerException e)
    {
        // All three start empty so that a missing message counts as length zero in the comparison
        // below.
        string excMessage = "";
        string causeMessage = "";
        string tpMessage = "";
        string finalMessage = "";
        tpMessage = e.getMessage() ?? "";
        // The wrapped exception and the cause are separate Throwables, and either may be null or
        // have a null message.
        if (e.getException() != null && Throwable.instancehelper_getMessage(e.getException()) != null)
        {
            excMessage = Throwable.instancehelper_getMessage(e.getException());
        }
        if (e.getCause() != null && Throwable.instancehelper_getMessage(e.getCause()) != null)
        {
            causeMessage = Throwable.instancehelper_getMessage(e.getCause());
        }
        // there is a bug - sometimes the 3 message carry same text - select the message with biggest text size
        if (tpMessage.Length >= excMessage.Length && tpMessage.Length >= causeMessage.Length)
        {
            finalMessage = tpMessage;
        }
        else
        {
            if (excMessage.Length >= tpMessage.Length && excMessage.Length >= causeMessage.Length)
            {
                finalMessage = excMessage;
            }
            else
            {
                // Reached only when the cause text is strictly longer than both others.
                finalMessage = causeMessage;
            }
        }
        return finalMessage;
    }


    public FMTransformerEventHandler()
    {

    }


    public virtual void fatalError(javax.xml.transform.TransformerException e)
    {
        string finalMessage = getExceptionMessage(e);
        // Without a locator there is no position to report, so the plain message channel is used
        // instead.
        if (e.getLocator() != null)
        {
            FMXSLTJavaLayer.GetInstance().FatalError(finalMessage, e.getLocator().getPublicId(), e.getLocator().getSystemId(), e.getLocator().getLineNumber(), e.getLocator().getColumnNumber());
        }
        else
        {
            FMXSLTJavaLayer.GetInstance().Message(finalMessage);
        }
        // Rethrowing the same exception after reporting it makes the transformation end with this
        // error.
        throw e;
    }


    /// <summary>
    /// Reports only and returns, so the transformer carries on after a warning.
    /// </summary>
    public virtual void warning(javax.xml.transform.TransformerException e)
    {
        string finalMessage = getExceptionMessage(e);
        if (e.getLocator() != null)
        {

            FMXSLTJavaLayer.GetInstance().Warning(finalMessage, e.getLocator().getPublicId(), e.getLocator().getSystemId(), e.getLocator().getLineNumber(), e.getLocator().getColumnNumber());
        }
        else
        {
            FMXSLTJavaLayer.GetInstance().Message(finalMessage);
        }
    }

    /// <summary>
    /// Also returns normally after reporting, leaving the decision to go on to the transformer.
    /// </summary>
    public virtual void error(javax.xml.transform.TransformerException e)
    {
        string finalMessage = getExceptionMessage(e);
        if (e.getLocator() != null)
        {
            FMXSLTJavaLayer.GetInstance().Error(finalMessage, e.getLocator().getPublicId(), e.getLocator().getSystemId(), e.getLocator().getLineNumber(), e.getLocator().getColumnNumber());
        }
        else
        {
            FMXSLTJavaLayer.GetInstance().Message(finalMessage);
        }
    }


}
