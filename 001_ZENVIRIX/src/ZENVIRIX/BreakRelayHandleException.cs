/*
 * Exception that carries no message or state of its own, so only its type tells it apart.
 */
using System;

namespace ZENVIRIX
{
    public class BreakRelayHandleException : Exception
    {
        public BreakRelayHandleException()
        {
        }
    }
}
