/*
 * Tests the generic state machine with a Step state that writes each call into a shared Log. It
 * also tests the message dispatcher with a Receiver entity that records the number of every
 * message it gets.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class StateMachineTests
{
	class Log : List<string> { }

	class Step : State<Log>
	{
		readonly string name;
		readonly int handles;
		public Step(string name, int handles = 0) { this.name = name; this.handles = handles; }
		public override void Enter(Log log) { log.Add(name + ".Enter"); }
		public override void Execute(Log log) { log.Add(name + ".Execute"); }
		public override void Exit(Log log) { log.Add(name + ".Exit"); }
		/// <summary>
		/// A Step claims a message only when its number equals handles; the default of 0 claims
		/// none of the numbers used here.
		/// </summary>
		public override bool OnMessage(Log log, Telegram msg) { log.Add(name + ".On" + msg.mMsg); return msg.mMsg == handles; }
	}

	[Fact]
	public void ChangeExitsThenEntersAndRevertReturnsToThePreviousState()
	{
		Log log = new Log();
		StateMachine<Log> fsm = new StateMachine<Log>(log);
		Step a = new Step("a"), b = new Step("b");
		fsm.SetCurrentState(a);
		fsm.SetGlobalState(new Step("g"));
		fsm.Update();
		fsm.ChangeState(b);
		fsm.RevertToPreviousState();
		Assert.Same(a, fsm.CurrentState);
		// SetCurrentState enters a, but SetGlobalState logs no g.Enter. Update runs g before a,
		// ChangeState exits a before entering b, and the revert exits b and enters a again.
		Assert.Equal(new[] { "a.Enter", "g.Execute", "a.Execute", "a.Exit", "b.Enter", "b.Exit", "a.Enter" }, log);
	}

	[Fact]
	public void MessageGoesToTheCurrentStateThenToTheGlobalState()
	{
		Log log = new Log();
		StateMachine<Log> fsm = new StateMachine<Log>(log);
		fsm.SetCurrentState(new Step("a", 1));
		fsm.SetGlobalState(new Step("g", 2));
		// This clears the a.Enter that SetCurrentState logged, so only message handling is
		// compared.
		log.Clear();
		Assert.True(fsm.HandleMessage(new Telegram(0, 0, 0, 1, null)));
		Assert.True(fsm.HandleMessage(new Telegram(0, 0, 0, 2, null)));
		Assert.False(fsm.HandleMessage(new Telegram(0, 0, 0, 3, null)));
		// Message 1 is claimed by a, so g is never asked. Message 2 is refused by a and claimed by
		// g. Message 3 is refused by both, so HandleMessage returns false.
		Assert.Equal(new[] { "a.On1", "a.On2", "g.On2", "a.On3", "g.On3" }, log);
	}
}

[Collection("Engine")]
public class MessageDispatcherTests
{
	public MessageDispatcherTests() { TestGame.Reset(); }

	class Receiver : BaseGameEntity
	{
		public readonly List<int> got = new List<int>();
		public override bool HandleMessage(Telegram msg) { got.Add(msg.mMsg); return true; }
	}

	[Fact]
	public void MessageIsDeliveredNowOrWhenDueInTimeOrder()
	{
		Receiver r = new GameObject("r").AddComponent<Receiver>();
		Receiver gone = new GameObject("gone").AddComponent<Receiver>();
		MessageDispatcher dispatcher = MessageDispatcher.Instance;
		dispatcher.DispatchMessage(0.5, r.ID, r.ID, 1);
		dispatcher.DispatchMessage(0.2, r.ID, r.ID, 2);
		dispatcher.DispatchMessage(0.1, r.ID, gone.ID, 4);
		// A delay of 0 is delivered at once, ahead of the three messages that were queued earlier.
		dispatcher.DispatchMessage(0, r.ID, r.ID, 3);
		Assert.Equal(new[] { 3 }, r.got);

		Object.Destroy(gone.gameObject);
		// Fifteen frames of 0.02 s make 0.3 s. That passes the 0.1 and 0.2 delays but not 0.5, and
		// the message for the destroyed receiver is not delivered.
		TestGame.Frames(15, 0.02f);
		dispatcher.DispatchDelayedMessages();
		Assert.Equal(new[] { 3, 2 }, r.got);
		// Another 0.3 s brings the total to 0.6 s, past the 0.5 delay, so message 1 arrives last.
		TestGame.Frames(15, 0.02f);
		dispatcher.DispatchDelayedMessages();
		Assert.Equal(new[] { 3, 2, 1 }, r.got);
		Assert.Empty(gone.got);
	}
}
