/*
 * Drives the currency, award and buffer managers directly and uses EngineLoop.Reset to see what
 * survives a restart.
 */
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class ManagerTests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so every test starts after TestGame.Reset.
	/// </summary>
	public ManagerTests() { TestGame.Reset(); }

	[Fact]
	public void ConsumeIsPaidFromItsCurrencyOrRefused()
	{
		UserDataManager user = UserDataManager.GetInstance();
		user.AddCurrency(Currency.Gold, 100);
		user.AddCurrency(Currency.Diamond, 20);
		ConsumeInfoPO price = new ConsumeInfoPO { value1 = (int)Currency.Diamond, value2 = 30 };
		// 20 diamonds against a price of 30 is refused, and nothing is taken.
		Assert.False(ConsumeManager.Instance.Consume(price));
		Assert.Equal(20, user.GetCurrency(Currency.Diamond));

		user.AddCurrency(Currency.Diamond, 10);
		// With false, the check passes on exactly 30 diamonds but nothing is paid; the next call
		// pays all 30 and leaves 0.
		Assert.True(ConsumeManager.Instance.Consume(price, false));
		Assert.Equal(30, user.GetCurrency(Currency.Diamond));
		Assert.True(ConsumeManager.Instance.Consume(price));
		Assert.Equal(0, user.GetCurrency(Currency.Diamond));
		Assert.Equal(100, user.GetCurrency(Currency.Gold));

		EngineLoop.Reset();
		Assert.Equal(0, UserDataManager.GetInstance().GetCurrency(Currency.Diamond));
	}

	[Fact]
	public void AwardAddsItsCurrencyOrUnlocksItsHero()
	{
		TestSteps.LoadConfig();
		UserDataManager user = UserDataManager.GetInstance();
		int hero = TestSteps.LastHeroId();
		Assert.True(user.GetPlayer(hero).isLock);

		AwardManager.Instance.Award(new AwardInfoPO { type = AwardType.Currency, value1 = (int)Currency.Gold, value2 = 40 });
		AwardManager.Instance.Award(new AwardInfoPO { type = AwardType.player, value1 = hero });
		Assert.Equal(40, user.GetCurrency(Currency.Gold));

		// After the reset and a fresh config load, the new instance still shows the hero unlocked.
		EngineLoop.Reset();
		TestSteps.LoadConfig();
		Assert.False(UserDataManager.GetInstance().GetPlayer(hero).isLock);
	}

	[Fact]
	public void BufferRunsOutOverRunFramesAndAddingItAgainRestartsIt()
	{
		TestSteps.ToHome();
		// The last step of HomeManager.PlayerHomeToRun, without the walk from the home.
		GameManager.Instance.SetState(GameState.Run);
		TestGame.Frames(1, 1f / 30);
		BufferManager buffers = BufferManager.Instance;
		buffers.AddBuffer(BufferType.Dizziness);
		Assert.True(GameManager.IsDizziness());
		// The second add comes 80 frames of 1/30 s (about 2.67 s) after the first. Dizziness still
		// holds 160 frames after the first add, so adding again restarts it. It ends within 100
		// frames (about 3.33 s) of the second add.
		TestGame.Frames(80, 1f / 30);
		buffers.AddBuffer(BufferType.Dizziness);
		TestGame.Frames(80, 1f / 30);
		Assert.True(GameManager.IsDizziness());
		TestGame.Frames(20, 1f / 30);
		Assert.False(GameManager.IsDizziness());

		buffers.AddBuffer(BufferType.Prop_DoubleScore);
		Assert.Equal(2, GameManager.GetScoreMultiple());
		buffers.ReleaseGame();
		Assert.Equal(1, GameManager.GetScoreMultiple());
	}
}
