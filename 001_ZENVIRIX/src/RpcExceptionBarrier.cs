/*
 * Wraps an RPC completion callback taking (result, exception) so that every failure reaches one
 * handler given at construction. A non-null exception goes to that handler and the success handler
 * is skipped. An exception thrown by the success handler also goes to the handler. The finally
 * handler runs in every case. RpcExceptionBarrier2 works the same way but passes
 * default(RpcResultType) along with the exception.
 */
using System;
using UnityEngine;


public class RpcExceptionBarrier<RpcResultType>
{
    /// <summary>
    /// Starts as an empty delegate, so invoking it never meets a null event even if the constructor
    /// is given null.
    /// </summary>
    private event Action<Exception> onException = (a) => { };
 
    public RpcExceptionBarrier(Action<Exception> exceptionHandler)
    {
        this.onException += exceptionHandler;
    }

    public Action<RpcResultType, Exception> Wrap(Action<RpcResultType> successHandler, Action finallyHandler = null)
    {
        Action<RpcResultType, Exception> caller = (result, e) =>
        {
            try
            {
                // A throw from the handler here is logged and swallowed. The return skips the
                // success handler, but finallyHandler still runs.
                if (e != null)
                {
                    try
                    {
                        this.onException(e);
                    }
                    catch (Exception e2)
                    {
                        Debug.LogException(e2);
                    }
                    return;
                }

                if (successHandler != null)
                {
                    successHandler(result);
                }
            }
            catch (Exception e3)
            {
                // Unlike the branch above, a throw from the handler here is not caught. It leaves
                // the wrapper after finallyHandler has run.
                this.onException(e3);
            }
            finally
            {
                if (finallyHandler != null)
                {
                    finallyHandler();
                }
            }
        };

        return caller;
    }
}

public class RpcExceptionBarrier2<RpcResultType>
{
    private event Action<RpcResultType, Exception> onException = (a,b) => { };
 
    public RpcExceptionBarrier2(Action<RpcResultType,Exception> exceptionHandler)
    {
        this.onException += exceptionHandler;
    }

    public Action<RpcResultType, Exception> Wrap(Action<RpcResultType> successHandler, Action finallyHandler = null)
    {
        Action<RpcResultType, Exception> caller = (result, e) =>
        {
            try
            {
                if (e != null)
                {
                    try
                    {
                        // No valid result exists on failure, so the handler gets the default
                        // value, such as null for reference types.
                        this.onException(default(RpcResultType), e);
                    }
                    catch (Exception e2)
                    {
                        Debug.LogException(e2);
                    }
                    return;
                }

                if (successHandler != null)
                {
                    successHandler(result);
                }
            }
            catch (Exception e3)
            {
                this.onException(default(RpcResultType), e3);
            }
            finally
            {
                if (finallyHandler != null)
                {
                    finallyHandler();
                }
            }
        };

        return caller;
    }
}
