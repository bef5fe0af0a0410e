// Stand-in for PathologicalGames PoolManager: named spawn pools that keep despawned instances for reuse.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public static class PoolManager
	{
		public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
	}

	public class SpawnPoolsDict
	{
		readonly Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();

		public SpawnPool this[string poolName] { get { return pools[poolName]; } }
		public bool ContainsKey(string poolName) { return pools.ContainsKey(poolName); }

		public SpawnPool Create(string poolName)
		{
			SpawnPool pool = new GameObject(poolName + "Pool").AddComponent<SpawnPool>();
			pool.poolName = poolName;
			pools[poolName] = pool;
			return pool;
		}

		public bool Destroy(string poolName)
		{
			SpawnPool pool;
			if (!pools.TryGetValue(poolName, out pool))
			{
				Debug.LogError("PoolManager: no pool named " + poolName);
				return false;
			}
			pools.Remove(poolName);
			Object.Destroy(pool.gameObject);
			return true;
		}
	}

	public class SpawnPool : MonoBehaviour
	{
		public string poolName = "";
		readonly List<PrefabPool> prefabPools = new List<PrefabPool>();
		readonly List<Transform> spawned = new List<Transform>();
		bool _dontDestroyOnLoad;

		public Transform group { get { return transform; } }

		public bool dontDestroyOnLoad
		{
			get { return _dontDestroyOnLoad; }
			set
			{
				_dontDestroyOnLoad = value;
				if (value) DontDestroyOnLoad(gameObject);
			}
		}

		public void CreatePrefabPool(PrefabPool prefabPool)
		{
			if (prefabPools.Exists(p => p.prefab == prefabPool.prefab)) return;
			prefabPool.spawnPool = this;
			prefabPools.Add(prefabPool);
			prefabPool.Preload();
		}

		public Transform Spawn(GameObject prefab, Vector3 pos, Quaternion rot) { return Spawn(prefab.transform, pos, rot, null); }
		public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot) { return Spawn(prefab, pos, rot, null); }

		/// <summary>
		/// No OnSpawned message reaches the instance here; PoolManager broadcasts OnSpawned on
		/// spawn and OnDespawned on despawn.
		/// </summary>
		public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot, Transform parent)
		{
			PrefabPool prefabPool = prefabPools.Find(p => p.prefab == prefab);
			if (prefabPool == null)
			{
				prefabPool = new PrefabPool(prefab);
				CreatePrefabPool(prefabPool);
			}
			Transform inst = prefabPool.SpawnInstance(pos, rot);
			inst.SetParent(parent != null ? parent : group, true);
			spawned.Add(inst);
			return inst;
		}

		public void Despawn(Transform instance)
		{
			PrefabPool prefabPool = prefabPools.Find(p => p.spawned.Contains(instance));
			if (prefabPool == null)
			{
				Debug.LogError(string.Format("SpawnPool {0}: {1} is not spawned from this pool", poolName, instance.name));
				return;
			}
			spawned.Remove(instance);
			prefabPool.DespawnInstance(instance);
		}

		public void DespawnAll()
		{
			foreach (Transform inst in spawned.ToArray()) Despawn(inst);
		}

		public bool IsSpawned(Transform instance) { return spawned.Contains(instance); }
	}

	public class PrefabPool
	{
		public Transform prefab;
		public int preloadAmount = 1;
		public bool preloadTime;
		public int preloadFrames = 2;
		/// <summary>
		/// limitInstances and limitFIFO are never read in this stub, so a prefab's instances have
		/// no cap; PoolManager caps them at limitAmount and, past it, refuses the spawn or recycles
		/// the oldest one.
		/// </summary>
		public bool limitInstances;
		public bool limitFIFO;
		public bool cullDespawned;
		public int cullAbove = 50;
		public int cullDelay = 60;
		public int cullMaxPerPass = 5;
		internal SpawnPool spawnPool;
		internal readonly List<Transform> spawned = new List<Transform>();
		readonly List<Transform> despawned = new List<Transform>();
		bool culling;

		public PrefabPool(Transform prefab) { this.prefab = prefab; }

		int totalCount { get { return spawned.Count + despawned.Count; } }

		// Every preloaded instance is made at once, whatever preloadTime and preloadFrames say.
		internal void Preload()
		{
			while (totalCount < preloadAmount)
			{
				Transform inst = Instantiate(prefab.position, prefab.rotation);
				inst.gameObject.SetActive(false);
				despawned.Add(inst);
			}
		}

		internal Transform SpawnInstance(Vector3 pos, Quaternion rot)
		{
			Transform inst;
			if (despawned.Count > 0)
			{
				inst = despawned[0];
				despawned.RemoveAt(0);
				inst.position = pos;
				inst.rotation = rot;
			}
			else inst = Instantiate(pos, rot);
			spawned.Add(inst);
			inst.gameObject.SetActive(true);
			return inst;
		}

		internal void DespawnInstance(Transform inst)
		{
			spawned.Remove(inst);
			despawned.Add(inst);
			inst.gameObject.SetActive(false);
			if (cullDespawned && !culling && totalCount > cullAbove) spawnPool.StartCoroutine(Cull());
		}

		Transform Instantiate(Vector3 pos, Quaternion rot)
		{
			Transform inst = Object.Instantiate(prefab.gameObject, pos, rot).transform;
			inst.name = prefab.name + (totalCount + 1).ToString("#000");
			inst.SetParent(spawnPool.group, true);
			return inst;
		}

		// Destroys idle instances above cullAbove, at most cullMaxPerPass every cullDelay seconds.
		IEnumerator Cull()
		{
			culling = true;
			while (totalCount > cullAbove && despawned.Count > 0)
			{
				yield return new WaitForSeconds(cullDelay);
				for (int i = 0; i < cullMaxPerPass && totalCount > cullAbove && despawned.Count > 0; i++)
				{
					Object.Destroy(despawned[0].gameObject);
					despawned.RemoveAt(0);
				}
			}
			culling = false;
		}
	}
}
