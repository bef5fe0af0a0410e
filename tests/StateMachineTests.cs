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
		Assert.Equal(new[] { "a.Enter", "g.Execute", "a.Execute", "a.Exit", "b.Enter", "b.Exit", "a.Enter" }, log);
	}

	[Fact]
	public void MessageGoesToTheCurrentStateThenToTheGlobalState()
	{
		Log log = new Log();
		StateMachine<Log> fsm = new StateMachine<Log>(log);
		fsm.SetCurrentState(new Step("a", 1));
		fsm.SetGlobalState(new Step("g", 2));
		log.Clear();
		Assert.True(fsm.HandleMessage(new Telegram(0, 0, 0, 1, null)));
		Assert.True(fsm.HandleMessage(new Telegram(0, 0, 0, 2, null)));
		Assert.False(fsm.HandleMessage(new Telegram(0, 0, 0, 3, null)));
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
		dispatcher.DispatchMessage(0, r.ID, r.ID, 3);
		Assert.Equal(new[] { 3 }, r.got);

		Object.Destroy(gone.gameObject);
		TestGame.Frames(15, 0.02f);
		dispatcher.DispatchDelayedMessages();
		Assert.Equal(new[] { 3, 2 }, r.got);
		TestGame.Frames(15, 0.02f);
		dispatcher.DispatchDelayedMessages();
		Assert.Equal(new[] { 3, 2, 1 }, r.got);
		Assert.Empty(gone.got);
	}
}

[Collection("Engine")]
public class PlayerSwipeTests
{
	public PlayerSwipeTests()
	{
		TestGame.Reset();
		// A returning player: the tutorial, which holds back every swipe but the taught one, is done.
		UserDataManager.GetInstance().GetTeach().teachType = (int)TeachId.Finish;
		UserDataManager.GetInstance().SoleSaveTeach();
		EngineLoop.Reset();
		TestSteps.ToHome();
	}

	static State<PlayerController> StateOf(PlayerController player) { return player.mStateMachine.CurrentState; }

	[Fact(Skip = "Needs issue 11: Btn_kaishi throws in GameManager.MeshRandererDoColor (goldMaterial unset), nothing calls HomeManager.StartToRun, the level has no ground")]
	public void SwipesMoveThePlayerBetweenLanesAndIntoAJump()
	{
		TestSteps.Button(FUIWindowId.HomeUI, "Btn_kaishi").onClick.Call();
		PlayerController player = null;
		for (int i = 0; i < 300 && !(GameManager.IsRun() && StateOf(player) == PlayerEntityRun.Instance); i++)
		{
			EngineLoop.Step(1f / 30);
			player = SingletonManagerBase<PlayerManager>.GetInstance().GetPlayerCtrl();
		}
		Assert.Same(PlayerEntityRun.Instance, StateOf(player));

		Global.gamePushSwipe(SwipeDirection.Left);
		Assert.Same(PlayerEntityMoveLeft.Instance, StateOf(player));
		TestGame.Frames(30, 1f / 30);
		Assert.Same(PlayerEntityRun.Instance, StateOf(player));
		Assert.Equal(-1, player.NumberLaneNew);
		Assert.InRange(player.transform.position.x, -4.5f, -3.5f);
		Global.gamePushSwipe(SwipeDirection.Left);
		Assert.Same(PlayerEntityRun.Instance, StateOf(player));

		float ground = player.transform.position.y;
		Global.gamePushSwipe(SwipeDirection.Up);
		Assert.Same(PlayerEntityJump.Instance, StateOf(player));
		TestGame.Frames(8, 1f / 30);
		Assert.True(player.transform.position.y > ground + 0.5f);
		TestGame.Frames(60, 1f / 30);
		Assert.Same(PlayerEntityRun.Instance, StateOf(player));
		Assert.InRange(player.transform.position.y, ground - 0.1f, ground + 0.1f);
	}
}
