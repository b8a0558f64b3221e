/*
 * Funnels errors into one exception handler: Wrap builds callbacks that take an exception, or a
 * result and an exception, and either report a non-null exception or run the success handler,
 * reporting anything it throws; the finally handler runs in every case. Do runs the wrapped
 * success handler at once with no error.
 */
using System;
public class ExceptionBarrier
{
    public ExceptionBarrier(Action<Exception> exceptionHandler)
    {
        onException += exceptionHandler;
    }

    public void Do(Action successHandler, Action finallyHandler = null)
    {
        Wrap(successHandler, finallyHandler)(null);
    }

    /// <summary>
    /// Reports an exception straight to the handler, with no catch around it.
    /// </summary>
    public void InvokeException(Exception e)
    {
            onException(e);
    }

    public Action<Exception> Wrap(Action successHandler, Action finallyHandler = null)
    {
        return e =>
        {
            try
            {
                if (e != null)
                {
                    try
                    {
                        // A throw from the handler while reporting a passed-in error is swallowed
                        // here, unlike one raised while reporting a success-handler failure.
                        onException(e);
                    }
                    catch (Exception)
                    {
                        // Nothing to do about this for right now
                    }
                    // Returning from inside try still runs the finally block below.
                    return;
                }

                if (successHandler != null)
                {
                    successHandler();
                }
            }
            catch (Exception ex)
            {
                // Report that the succes handler failed
                onException(ex);
            }
            finally
            {
                // Always run the finally regardless of the handlers above
                if (finallyHandler != null)
                {
                    finallyHandler();
                }
            }
        };
    }

    public Action<Arg1, Exception> Wrap<Arg1>(Action<Arg1> successHandler, Action finallyHandler = null)
    {
        // Same flow as above, with the result passed to the success handler only when the
        // exception is null.
        return (result, e) =>
        {
            try
            {
                if (e != null)
                {
                    try
                    {
                        onException(e);
                    }
                    catch (Exception)
                    {
                        // Nothing to do about this for right now
                    }
                    return;
                }

                if (successHandler != null)
                {
                    successHandler(result);
                }
            }
            catch (Exception ex)
            {
                // Report that the succes handler failed
                onException(ex);
            }
            finally
            {
                // Always run the finally regardless of the handlers above
                if (finallyHandler != null)
                {
                    finallyHandler();
                }
            }
        };
    }

    /// <summary>
    /// The no-op initial value means invoking it never meets null, even if the constructor was
    /// given null.
    /// </summary>
    private event Action<Exception> onException = e => { };
}
