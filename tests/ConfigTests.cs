/*
 * Checks the config tables that TestSteps.LoadConfig reads against the game's id enums, and again
 * with one table file left out.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests in the Engine collection run one at a time, because they share static state such as
/// Resources.Root.
/// </summary>
[Collection("Engine")]
public class ConfigTests
{
	[Fact]
	public void ShippedTablesHoldEveryIdThatTheCodeNamesByEnum()
	{
		TestGame.Reset();
		TestSteps.LoadConfig();
		AssertRows<UIWindowPO>(typeof(FUIWindowId));
		// InterfaceId_Invaild and Teach are the only FUIInterfaceId values allowed to have no
		// UIInterfacePO row.
		AssertRows<UIInterfacePO>(typeof(FUIInterfaceId), (int)FUIInterfaceId.InterfaceId_Invaild, (int)FUIInterfaceId.Teach);
		AssertRows<SoundInfoPO>(typeof(SoundId));
		AssertRows<EffectInfoPO>(typeof(EffectId), (int)EffectId.none);
		AssertRows<CurrencyInfoPO>(typeof(Currency));
		Assert.NotNull(Global.GetConstants());
	}

	[Fact]
	public void MissingIdsTablesAndFilesGiveNull()
	{
		TestGame.Reset();
		string root = Resources.Root;
		string copy = Path.Combine(Application.persistentDataPath, "Resources");
		try
		{
			Directory.CreateDirectory(Path.Combine(copy, "Data/Proto"));
			foreach (string file in Directory.GetFiles(Path.Combine(root, "Data/Proto")))
				if (!file.EndsWith("PlayerPO.bytes")) File.Copy(file, Path.Combine(copy, "Data/Proto", Path.GetFileName(file)));
			// The Resources cache keys on the full path, so tables read from the copy are cached
			// apart from the shipped ones.
			Resources.Root = copy;
			TestSteps.LoadConfig();
			PropertyManager config = SingletonManagerBase<PropertyManager>.GetInstance();
			Assert.Null(config.GetPrototypeDic<PlayerInfoPO>());
			Assert.Null(config.GetPrototypeValue<PlayerInfoPO>(1));
			Assert.NotNull(config.GetPrototypeValue<UIWindowPO>((int)FUIWindowId.HomeUI));
			Assert.Null(config.GetPrototypeValue<UIWindowPO>(987654));
		}
		finally { Resources.Root = root; }
	}

	/// <summary>
	/// Each enum value is unboxed to int, so the enum must have int as its underlying type; a
	/// failure message names the table and the missing member.
	/// </summary>
	static void AssertRows<T>(Type ids, params int[] except) where T : class
	{
		foreach (int id in Enum.GetValues(ids))
			if (Array.IndexOf(except, id) < 0)
				Assert.True(SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<T>(id) != null, typeof(T).Name + " lacks " + Enum.GetName(ids, id));
	}
}
