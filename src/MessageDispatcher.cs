/*
 * Routes integer messages between entities looked up by id, either handing them straight to the
 * receiver or holding them in a queue until a later time. One shared dispatcher is created lazily
 * through Instance. DispatchMessage builds a Telegram and, for a positive delay, stamps it with an
 * absolute dispatch time from the real-time clock. DispatchDelayedMessages must be called
 * repeatedly to deliver queued telegrams whose time has passed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MessageDispatcher
{
    /// <summary>
    /// A delay of this value takes the immediate path, since any delay at or below zero is
    /// delivered at once.
    /// </summary>
    public static readonly int SEND_MSG_IMMADEIATELY = 0;
    public const bool SHOW_LOG = false;
    //////////////////////////////////////////////////////////////////////////

    // this Telegrams are ordered by "Dispatch-Time"
    private PriorityQueue<Telegram> mPriorityQ;

    private static MessageDispatcher msInstance = null;

    //////////////////////////////////////////////////////////////////////////
    //
    private MessageDispatcher()
    {
        mPriorityQ = new PriorityQueue<Telegram>();
    }

    //////////////////////////////////////////////////////////////////////////
    // Call Handle Message
    //
    private void Discharge(BaseGameEntity pReceiver, Telegram msg)
    {
        // A false result from HandleMessage has no effect here; the telegram is not retried or
        // queued again.
        if (!pReceiver.HandleMessage(msg))
        {
        }
    }

    public static MessageDispatcher Instance
    {
        get
        {
            // Created on first access; every later call returns the same dispatcher and its queue.
            if (msInstance == null)
            {
                msInstance = new MessageDispatcher();
            }
            return msInstance;
        }
    }

    //////////////////////////////////////////////////////////////////////////

    public void DispatchMessage(double delay,
                                long sender,
                                long receiver,
                                int msg,
                                IList extraInfo = null)
    {
        // Get BaseGameEntity in EntityManager (Map) with id
        BaseGameEntity pReceiver = EntityManager
                                     .Instance
                                     .GetEntityFromID(receiver);
        BaseGameEntity sends = EntityManager
                               .Instance
                               .GetEntityFromID(sender);
        // Make sure the receiver is valid
        if (pReceiver == null)
        {
            // A missing receiver only logs: an immediate telegram is dropped, while a delayed one
            // is still queued and looked up again when due.
            Debug.LogWarning("No Receiver with ID of " + receiver + " found !");
        }

        // Create Telegram
        Telegram t = new Telegram(0, sender, receiver, msg, extraInfo);
        // If there is no delay, route telegram immediately                       
        if (delay <= 0.0)
        {
            if (pReceiver != null)
            {
                Discharge(pReceiver, t);
            }
        }
        // Else calculate the time when the telegram should be dispatched
        else
        {
            double CurrentTime = Time.realtimeSinceStartup;
            // Example: a delay of 2.5 at clock time 10.0 gives a dispatch time of 12.5.
            t.mDispatchTime = CurrentTime + delay;

            //insert it into the queue
            mPriorityQ.Enqueue(t);
        }
    }

    public void DispatchDelayedMessages()
    {
        // System Time
        double CurrentTime = Time.realtimeSinceStartup;

        // A head telegram that is not yet due, or whose dispatch time is zero or below, ends the
        // loop and stays queued.
        while (!mPriorityQ.Empty() &&
               (mPriorityQ.Peek().mDispatchTime < CurrentTime) &&
               (mPriorityQ.Peek().mDispatchTime > 0))
        {
            // Read the telegram
            Telegram telegram = mPriorityQ.Peek();
            // Find the Entity
            BaseGameEntity pReceiver = EntityManager.Instance
                                                    .GetEntityFromID(telegram.mReceiver);
            // If the receiver has gone since queuing, the telegram is skipped but still dequeued
            // below.
            if (pReceiver != null)
            {
                Discharge(pReceiver, telegram);
            }

            // Remove it from queue
            mPriorityQ.Dequeue();
        }
    }
}
