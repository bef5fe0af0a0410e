using System;
using System.Collections;

/// <summary>
/// A message between entities; mDispatchTime is the real time at which a delayed message is due, 0 for an immediate one.
/// </summary>
public class Telegram : IComparable<Telegram>
{
    public double mDispatchTime;
    public long mSender;
    public long mReceiver;
    public int mMsg;
    public IList mExtraInfo;

    public Telegram(double dispatchTime, long sender, long receiver, int msg, IList extraInfo)
    {
        mDispatchTime = dispatchTime;
        mSender = sender;
        mReceiver = receiver;
        mMsg = msg;
        mExtraInfo = extraInfo;
    }

    public int CompareTo(Telegram other)
    {
        return mDispatchTime.CompareTo(other.mDispatchTime);
    }
}
