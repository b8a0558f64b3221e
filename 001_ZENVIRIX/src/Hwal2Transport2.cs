/*
 * Forwards separate send functions for request-reply transactions and oneway messages to
 * TAsyncCallbackTransport unchanged.
 */
using Lepton.ThriftExtension;

public class Hwal2Transport2 : TAsyncCallbackTransport
{
    public Hwal2Transport2(SendTransactionFunction sendTransactionFunction, SendOnewayFunction sendOnewayFunction)
        : base(sendTransactionFunction, sendOnewayFunction) { }
}
