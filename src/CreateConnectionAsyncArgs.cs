/*
 * Carries the outcome of a connection attempt; SocketClient creates it only with true.
 */
using System;

public class CreateConnectionAsyncArgs : EventArgs
{
    public CreateConnectionAsyncArgs(bool connnectionOk)
    {
        this.ConnectionOk = connnectionOk;
    }

    public bool ConnectionOk { get; private set; }
}
