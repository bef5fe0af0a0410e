/*
 * Streams a runner-style track as a chain of terrain segments along the z axis. CreateTerrainData
 * loads the level's home info and fills a queue of terrain groups. Each AddNewTerrain call takes
 * the next terrain id from the head group through SpawnId, spawns a pooled root node one
 * terrainLength past the last segment, and starts a coroutine that builds its elements from level
 * data. After each segment, UpdateInsertGroups may queue NPC, tunnel or communal-facility groups,
 * which SpawnId uses before rolling a random group. Tunnels switch homes through InSpecialHome,
 * and release coroutines return nodes and objects to their pools.
 */
using UnityEngine;
using Pellatia;
using System;
using System.Collections;
using System.Collections.Generic;
using PathologicalGames;

public class TerrainManagerV3 : SingletonManagerBase<TerrainManagerV3> {
	/// <summary>
	/// Root-node prefab loaded in Create. Every segment node spawns from it, so Create must run
	/// before AddNewTerrain.
	/// </summary>
	private UnityEngine.GameObject _terrainNodeMemory;
	/// <summary>
	/// Id handed to ResPrefabManager.GetToMemory in Create to load the root-node prefab.
	/// </summary>
	private const int TERRAIN_NULL_NODE_RESID = 10;
	/// <summary>
	/// Awake multiplies terrainLength by this, and CreateFirstSpecialTerrain fills the shown queue
	/// up to this many segments.
	/// </summary>
	public const int DEF_FIRST_TERRAIN_COUNT = 3;
	private const int TERRAIN_POOL_SIZE = 10;
	private PathologicalGames.SpawnPool pool;
	private string poolName;

	/// <summary>
	/// Reset to 0 by InitData. GetMoveSpeedCoefficient divides it by 50, so a value of 25 gives
	/// 0.5.
	/// </summary>
	public static float GameSpeedTimeNow;
	/// <summary>
	/// Set in Awake. With a terrainLength of 100 this is 300, and releaseTerrainDistance is -(300 +
	/// 32) = -332.
	/// </summary>
	public static float newTerrainDistance;
	public static float releaseTerrainDistance;

	public static float CurRunDistance;

	public static bool IsCreateSpecial = false;

	public static TerrainGameV3 TGM;
	public static bool IsNotRoll = false;
    
	/// <summary>
	/// The head entry is the group currently handing out terrain ids. SpawnId peeks it, so it must
	/// hold at least one group before a segment is added; RandomTerrainId refills it to exactly
	/// one.
	/// </summary>
	private Queue<TerrainGroupInfoPO> _readyGroupInfs = new Queue<TerrainGroupInfoPO>();
	/// <summary>
	/// The level passed to CreateTerrainData. The insert checks in UpdateInsertGroups always read
	/// this one.
	/// </summary>
	private HomeInfoPO _originalHomeInf;
	/// <summary>
	/// Current data home. InSpecialHome swaps it for a tunnel home, and SpawnId restores the saved
	/// one when a communal change lands during a special level.
	/// </summary>
	private HomeInfoPO _inHomeInf;
	/// <summary>
	/// Looked up from the starting home's communalFacilityId. GetCurHomeInf returns it once
	/// _isGroupChangeCommunal is set.
	/// </summary>
	private HomeInfoPO _commonHomeInf;

	/// <summary>
	/// Holds the prop id rolled for an element whose objectId equals FootballPointId; -1 until one
	/// is rolled.
	/// </summary>
	public int footballRewardType = -1;
	public const int FootballPointId = 85;

	/// <summary>
	/// Set by InsertCommunalFacilityGroup. SpawnId reads it at the next group boundary to move
	/// generation onto the communal home.
	/// </summary>
	public bool _isChangeCommunal = false;
	private int _curDifficulty = 0;
	public float _targetSpeed;
	public float _moveSpeed = 28f;
	/// <summary>
	/// Tracks the position inside the head group (tGroupIndex) and how many groups have been drawn
	/// (finishGroupCount).
	/// </summary>
	private TerrainGroupProgress _groupProgress = new TerrainGroupProgress();
	/// <summary>
	/// Holds a group id from level data, chosen by RandomGroupIndex, not a list position.
	/// </summary>
	private int _groupIndex = 0;
	private TerrainObject _enemyHitEvent = null;

	private Queue<ShowTerrain> _showTerrains = new Queue<ShowTerrain>();
	private ShowTerrain _lastShowTerrain;
	/// <summary>
	/// Difficulty event objects, queued by GetTerrainSpeciaObject as they spawn.
	/// </summary>
	private Queue<TerrainObject> _diffOTF = new Queue<TerrainObject>();

	/// <summary>
	/// Counts segments added since InitData; UpdateInsertGroups raises it after each segment.
	/// </summary>
	private int _tIndex = 0;
	private int _tIndex_tunnel = 0;
	private int _changeCommunalCount = 0;
	/// <summary>
	/// Raised each time SpawnId moves to a new group and stamped on each ShowTerrain, so
	/// AddReleaseTerrainListV can release whole groups together. InitData does not reset it, so ids
	/// keep rising across games.
	/// </summary>
	private static int _groupId = 0;
	private bool _isGroupChangeCommunal = false;
	/// <summary>
	/// Object id used for every element whose source type is MapRandom.
	/// </summary>
	private int TERRAIN_OBJECT_ID_CHANGE_MAP = 15;
    /// <summary>
    /// Round-robin cursor for NextLevelId; StartGame resets it.
    /// </summary>
    public int inTunnelNextIndex = 0;
    /// <summary>
    /// True while a tunnel home is active. InsertTunnel queues nothing while it is set.
    /// </summary>
    public bool _specialLevel = false;
    private Queue<TerrainGroupInfoPO> _insertGroups = new Queue<TerrainGroupInfoPO>();
    /// <summary>
    /// Home saved by InSpecialHome so SpawnId can restore it.
    /// </summary>
    private HomeInfoPO _tempHomeInf;

    private UnityEngine.Coroutine _releaseTunnleRoroutine;
    private UnityEngine.Coroutine _releaseTerrainModelCoroutine;
    /// <summary>
    /// Segments whose models are already released but whose nodes wait until a segment from another
    /// group arrives.
    /// </summary>
    private Queue<ShowTerrain> _removeGroupTerrain = new Queue<ShowTerrain>();
    /// <summary>
    /// Build coroutines in start order. Each finished build dequeues the head entry, and the
    /// release methods stop whatever remains.
    /// </summary>
    private Queue<UnityEngine.Coroutine> _createTerrainCoroutine = new Queue<UnityEngine.Coroutine>();
    
    /// <summary>
    /// Maps the prefix terrainId / 100000000 to a level data id. For example, 1200000005 has prefix
    /// 12 and maps to 102.
    /// </summary>
    public static int[,] terrainToDataId = new int[,] {
		{ 10, 1 },
		{ 20, 2 },
		{ 91, 91 },
		{ 12, 102 },
		{ 13, 103 },
		{ 14, 104 },
		{ 15, 105 },
		{ 16, 106 },
		{ 17, 107 },
		{ 18, 108 },
		{ 19, 109 }
	};
	 
	protected override void Awake(){
		base.Awake();
		// TerrainGameV3 is found or added on this same GameObject.
		TGM = BXMonoUtil.GetOrAddComponent<TerrainGameV3>(gameObject);
		// Both distances depend on the constants table, so Global.GetConstants must be ready by
		// Awake.
		newTerrainDistance = Global.GetConstants().terrainLength * DEF_FIRST_TERRAIN_COUNT;
		releaseTerrainDistance = -(Global.GetConstants().terrainLength * DEF_FIRST_TERRAIN_COUNT + 32f);
	}


    /// <summary>
    /// 游戏开始 地形初始化
    /// </summary>
    /// <param name="levelId"></param>
    public void StartGame(int levelId)
    {
        // Clears state left from an earlier run before TerrainGameV3 starts the new game.
        inTunnelNextIndex = 0;
        _enemyHitEvent = null;
        _diffOTF.Clear();
        TGM.CreateNewGame(levelId);
	}

    /// <summary>
    /// 主体资源加载
    /// </summary>
    /// <returns></returns>
	public IEnumerator Create(){
		// Loads the node prefab, then builds a pool preloaded with TERRAIN_POOL_SIZE nodes; the
		// yield makes this usable as a coroutine step.
		_terrainNodeMemory = SingletonManagerBase<ResPrefabManager>.GetInstance().GetToMemory(TERRAIN_NULL_NODE_RESID);
		CreatePool();
		AddPool(_terrainNodeMemory,TERRAIN_POOL_SIZE);
		yield return 0;
	}

	#region Public Methods
	public void DisposeTerrain(TerrainObj obj){
		// Runs the pool despawn path for the segment's root node.
		Despawn(obj.transform);
	}
		
	#endregion

	#region Pool
	private void CreatePool(){
		poolName = "terrainNodePool1";
		// Pool names must be unique in PoolManager.Pools, and DestroyPool removes this one by the
		// same name.
		pool = PoolManager.Pools.Create(poolName);
		pool.group.localPosition = new Vector3(0f, 0f, 0f);
		pool.group.localRotation = Quaternion.identity;
		// Keeps the pool alive across scene loads.
		pool.dontDestroyOnLoad = true;
	}

	/// <summary>
	/// Preloads at least one instance. Despawned instances above the preload amount are culled
	/// after a one-second delay. When count is above 1, preloading is spread over count frames.
	/// limitInstances is false, so spawns past the preload never fail.
	/// </summary>
	private void AddPool(GameObject memory, int count = 1){
		PrefabPool prefabPool = new PrefabPool(memory.transform);
		prefabPool.preloadAmount = count < 1 ? 1 : count;
		prefabPool.cullDespawned = true;
		prefabPool.cullAbove = prefabPool.preloadAmount;
		prefabPool.cullDelay = 1;
		if(count > 1){
			prefabPool.preloadFrames = count;
		}
		prefabPool.limitInstances = false;
		pool.CreatePrefabPool(prefabPool);
	}

	private Transform Spawn(GameObject memory, Vector3 pos){
		Transform obj = pool.Spawn(memory, pos, Quaternion.identity);
		return obj;
	}

	public void Despawn(Transform obj){
		// Reparents under the pool before despawning, so the node leaves the segment or object it
		// was attached to.
		obj.SetParent(pool.transform);
		pool.Despawn(obj);
	}

	public void DespawnAll(){
		pool.DespawnAll();
	}

	public void DestroyPool(){
		// Despawns everything first, so no live node outlives the pool.
		DespawnAll();
		PoolManager.Pools.Destroy(poolName);
	}
	#endregion

	#region Public Properties
	/// <summary>
	/// 当前难度
	/// </summary>
	/// <value>难度</value>
	public int CurDifficulty {
		get {
			return _curDifficulty;
		}
	}

	/// <summary>
	/// 游戏跑动速度
	/// </summary>
	/// <value>The speed of the move.</value>
	public float MoveSpeed {
		get {
			return _moveSpeed;
		}
		set {
			_moveSpeed = value;
		}
	}

	public float TargetSpeed {
		get {
			return _targetSpeed;
		}
	}
	
	#endregion

	#region Create
	public void CreateTerrainData(int levelId){
		// Loads the home, copies it as the current home, and looks up its communal home.
		_originalHomeInf = SingletonManagerBase<PropertyManager>.GetInstance()//
			.GetPrototypeValue<HomeInfoPO>(levelId);
		_inHomeInf = _originalHomeInf;
		_commonHomeInf = SingletonManagerBase<PropertyManager>.GetInstance()//
			.GetPrototypeValue<HomeInfoPO>(_inHomeInf.communalFacilityId);

        // InitData must clear _isGroupChangeCommunal before GetCurHomeInf, so the next line reads
        // the level's own home.
        InitData ();
		HomeInfoPO po = GetCurHomeInf();
		// isFirst makes the move speed jump straight to the difficulty speed instead of only
		// setting the target.
		SetCurDifficulty(po.defDifficulty,true);
		RandomGroupIndex();
		RandomTerrainId(_groupIndex,_curDifficulty,_groupProgress,_readyGroupInfs);
	}

	private void InitData(){
		_enemyHitEvent = null;
		CurRunDistance = 0f;
		IsNotRoll = false;
		_isChangeCommunal = false;
	    _isGroupChangeCommunal = false;
		_readyGroupInfs.Clear();
		_insertGroups.Clear();
		InitGroupProgress();
		_changeCommunalCount = 0;
		_tIndex = 0;
		_tIndex_tunnel = 0;
		GameSpeedTimeNow = 0;
	}

	private void InitGroupProgress(){
		_groupProgress.finishGroupCount = 0;
		_groupProgress.isFinalGroup = false;
		_groupProgress.tGroupIndex = 0;
		_groupProgress.tgInf = null;
	}

	public static float GetMoveSpeedCoefficient(){
		return GameSpeedTimeNow / 50f;
	}
	
	public HomeInfoPO GetCurHomeInf(){
		if(_isGroupChangeCommunal){
			return _commonHomeInf;
		}else{
			return _inHomeInf;
		}
	}

	public HomeInfoPO OriginalHomeInf(){
		return _originalHomeInf;
	}
	public HomeInfoPO GetDataHomeInf(){
		return _inHomeInf;
	}

	public void AddDifficulty(){
		// At the last configured difficulty, SetCurDifficulty ignores the step.
		SetCurDifficulty(_curDifficulty + 1);
	}

	/// <summary>
	/// Difficulty is 1-based: level 2 reads gameDifficultys[1]. Values outside the list return
	/// early and leave the difficulty and both speeds unchanged.
	/// </summary>
	private void SetCurDifficulty(int difficulty, bool isFirst = false){
		var index = difficulty - 1;
		if(index < 0 || index >= Global.GetConstants().gameDifficultys.Count){
			return;
		}
		_curDifficulty = difficulty;
		_targetSpeed = Global.GetConstants().gameDifficultys[index];
		if(isFirst){
			_moveSpeed = _targetSpeed;
		}
	}

    /// <summary>
    /// 随机关卡组id
    /// </summary>
	private void RandomGroupIndex(){
		var homeInf = GetCurHomeInf();
		LDLevelData levelData = SingletonManagerBase<LevelDataManager>.GetInstance().GetLevelData(homeInf.id);
		int rd = UnityEngine.Random.Range(0, levelData.levelGroupDatas.Count);
		_groupIndex = levelData.levelGroupDatas[rd].groupId;
    }


    /// <summary>
    /// 排位赛随机地形
    /// </summary>
    /// <param name="groupIndex"></param>
    /// <param name="difficulty"></param>
    /// <param name="groupProgress"></param>
    /// <param name="readyGroupInfs"></param>
	private void RandomTerrainId(int groupIndex, int difficulty, TerrainGroupProgress groupProgress, Queue<TerrainGroupInfoPO> readyGroupInfs){
		var homeInf = GetCurHomeInf();
		var levelId = homeInf.id;
		while(readyGroupInfs.Count < 1){
			// Captured before the branch runs, so the draw that sets isFinalGroup is not itself
			// treated as final in GetRandom.
			var isFinal = groupProgress.isFinalGroup;
			List<LDTerrainGroupData> groupList = null;
			if(groupProgress.isFinalGroup){
				groupList = SingletonManagerBase<LevelDataManager>.GetInstance()//
					.GetFinalGroups(levelId,groupIndex,difficulty);
				groupProgress.finishGroupCount++;
			}else if(TeachManager.IsTeach() && SingletonManagerBase<TeachManager>.GetInstance().IsTeachGame()){
				groupList = SingletonManagerBase<LevelDataManager>.GetInstance()//
					.GetTeachFinalGroups(groupProgress.finishGroupCount);
				groupProgress.finishGroupCount++;
				if(groupProgress.finishGroupCount >= SingletonManagerBase<LevelDataManager>.GetInstance()//
					.GetTeachFinalGroupCounts())
				{
					groupProgress.isFinalGroup = true;
				}
			}else{
				groupList = SingletonManagerBase<LevelDataManager>.GetInstance()//
					.GetTerrainGroups(levelId,groupIndex,groupProgress.finishGroupCount);
				groupProgress.finishGroupCount++;
				if(groupProgress.finishGroupCount >= SingletonManagerBase<LevelDataManager>.GetInstance()//
					.GetTerrainGroupsCount(levelId,groupIndex))
				{
					groupProgress.isFinalGroup = true;
				}
			}
			var random = GetRandom(groupList,isFinal);
			var tgInf = random.groupInf;
			readyGroupInfs.Enqueue(tgInf);
		}
	}
    /// <summary>
    /// GetRandom
    /// </summary>
    /// <param name="groupList"></param>
    /// <param name="isFinalGroup"></param>
    /// <returns></returns>
	private LDTerrainGroupData GetRandom(List<LDTerrainGroupData> groupList,bool isFinalGroup){
		int weightCount = 0;
		for (int i = 0; i < groupList.Count; i++)
		{
			var curinf = groupList[i];
			weightCount+= curinf.weight;
			// Update runs on every candidate, not only the chosen one.
			curinf.Update();
		}
		
		int rd = UnityEngine.Random.Range (0, weightCount);
		weightCount = 0;
		var result = groupList[0];
		for (int i = 0; i < groupList.Count; i++)
		{
			var curInf = groupList [i];
			weightCount += curInf.weight;
			if(rd < weightCount){
				result = curInf;
				break;
			}
		}

		// Only final-group picks get Create called on them.
		if(isFinalGroup){
			result.Create();
		}
		return result;
	}

    #endregion

    #region CreateGold
    /// <summary>
    /// Passes isConstom so fly mode does not filter it, with no parent, at height 21 and the given
    /// z.
    /// </summary>
    public TerrainFlyCurrencyGroup CreateFlyGold(int goldGroupId, float z)
    {
        return GetTerrainSpeciaObject(null, goldGroupId, BITypeV2.Static, BISourceType.Objects, BIAIActionType.None, 0,
            0, new Vector3(0, 21f, z), Vector3.zero, Vector3.one, null, true) as TerrainFlyCurrencyGroup;
    }
    #endregion

    #region About TerrainOnject
    public Queue<ShowTerrain> ShowTerrains {
		get {
			return _showTerrains;
		}

		set {
			_showTerrains = value;
		}
	}
	public Queue<TerrainObject> DiffOTF {
		get {
			return _diffOTF;
		}
	}

	public TerrainObject EnemyHitEvent {
		get {
			return _enemyHitEvent;
		}

		set {
			_enemyHitEvent = value;
		}
	}
	public int TIndex {
		get {
			return _tIndex;
		}
	}

	#endregion
	/// <summary>
	/// Divides by 100000000 in float, floors, and looks up the prefix. Unknown prefixes fall back
	/// to 1.
	/// </summary>
	public static int FromatTerrainIdToDataId(long terrainId){
		var value = Math.Floor(terrainId/100000000f);
		int num = (int)value;
		for (int i = 0; i < terrainToDataId.GetLength(0); i++)
		{
			if(num == terrainToDataId[i,0]) return terrainToDataId[i,1];
		}
		return 1;
	}

    #region AddTerrain
    /// <summary>
    /// With no shown segments, the segment sits at 21 when isFrist is set, plus customOffsetZ. Once
    /// any are shown, it goes one terrainLength past the last, ignoring both arguments: a last z of
    /// 200 and a length of 100 give 300.
    /// </summary>
    public void AddNewTerrain(bool isFrist = false, float customOffsetZ = 0){
        int groupId = -1;
        // Consumes one id from the head group and may advance to a new group.
        long terrainId = SpawnId(out groupId);
		float offsetZ = isFrist ? 21f : 0;
        offsetZ += customOffsetZ;
		int count = _showTerrains.Count;
		if(count > 0){
			var last = _lastShowTerrain;
			offsetZ = last.terrain.transform.position.z + Global.GetConstants().terrainLength;

		}
		int dataId = FromatTerrainIdToDataId(terrainId);
		var curHome = GetCurHomeInf();
		var st = CreateTerrain(curHome,dataId,terrainId,new Vector3(0,0,offsetZ));
		st.tIndex = _tIndex;
		st.groupId = groupId;
		st.terrain.groupId = groupId;
		st.homeInf = curHome;
		st.isCommunal = _isGroupChangeCommunal;
		_lastShowTerrain = st;
		_showTerrains.Enqueue(st);
		// Runs the insert checks for this segment and raises _tIndex.
		UpdateInsertGroups(st);
	}

	/// <summary>
	/// A group with ids [a, b, c] returns a, b and c on three calls. The fourth call dequeues it,
	/// takes a queued insert group or else rolls a random one, restarts the index at 0, and bumps
	/// the group id.
	/// </summary>
	private long SpawnId(out int groupId){
		TerrainGroupInfoPO po = _readyGroupInfs.Peek();
		if(_groupProgress.tGroupIndex >= po.terrainIds.Count){
			_readyGroupInfs.Dequeue();
			// Once a communal change is pending, each group boundary switches to the communal
			// home. A pending special level first restores the saved home.
			if(_isChangeCommunal){
				if(_specialLevel){
					_inHomeInf = _tempHomeInf;
					_specialLevel = false;
				}
				_isGroupChangeCommunal = true;
				// Runs after _isGroupChangeCommunal is set, so the group is chosen from the
				// communal home.
				RandomGroupIndex();
			}
			// Queued insert groups always come before a newly rolled random group.
			if(_insertGroups.Count > 0){
				var insert = _insertGroups.Dequeue();
				_readyGroupInfs.Enqueue(insert);
			}else{
				RandomTerrainId(_groupIndex,_curDifficulty,_groupProgress,_readyGroupInfs);
			}

			_groupProgress.tGroupIndex = 0;
			po = _readyGroupInfs.Peek();
			_groupId++;
		}
		long terrainId = po.terrainIds[_groupProgress.tGroupIndex];
		_groupProgress.tGroupIndex++;
		groupId = _groupId;
		return terrainId;
	}
    #endregion

    /// <summary>
    /// 创建地形节点
    /// </summary>
    /// <param name="homeInf"></param>
    /// <param name="levelDataId"></param>
    /// <param name="terrainId"></param>
    /// <param name="pos"></param>
    /// <returns></returns>
    public ShowTerrain CreateTerrain(HomeInfoPO homeInf, int levelDataId, long terrainId, Vector3 pos){
        var go = Spawn(_terrainNodeMemory,pos).gameObject;
        var st = new ShowTerrain();
		st.levelId = homeInf.id;
        st.terrain = BXMonoUtil.GetOrAddComponent<TerrainObj>(go);
        st.terrain.TerrainId = terrainId;
		//根据地图ID找到该地图的数据
		TerrainLevelData tld = SingletonManagerBase<GameManager>.GetInstance().GetTerrainLevelData(levelDataId);
        TerrainData tData = null;
		//根据地图数据ID找到地图节点的数据
		if(!tld.terrains.TryGetValue(terrainId, out tData))
		{
			Debug.LogError("创建地形数据错误，未找到关卡:"+levelDataId +"|地形ID为:"+terrainId+"的数据");
		}
        // The handle is queued so the release methods can stop a build still in progress.
        var routine = StartCoroutine(SyncCreateTerrainObj(tData, levelDataId, go, st));
		_createTerrainCoroutine.Enqueue(routine);
		return st;
	}

    /// <summary>
    /// 创建一个地形块
    /// </summary>
    /// <param name="terrainData"></param>
    /// <param name="levelDataId"></param>
    /// <param name="terrainRoot"></param>
    /// <param name="terrain"></param>
    /// <returns></returns>
	private IEnumerator SyncCreateTerrainObj(TerrainData terrainData, 
	int levelDataId, GameObject terrainRoot, ShowTerrain terrain){
        
        for (int i = 0; i < terrainData.elements.Count; i++)
		{
			var eData = terrainData.elements[i];
			var terrainObj = GetTerrainObj(levelDataId, eData, terrainRoot.transform, terrain.terrain.terrainId);
			if(terrainObj != null){
				yield return StartCoroutine(SyncAddElementChild(levelDataId, terrainObj, eData, terrain.terrain));
                terrainObj.RootObj = terrain.terrain;
                terrainObj.CallThisStartDelegate();
				// A Wind element with typeParam 1 becomes the segment's AI root.
				if(terrainObj.InfPo.objectType == (int)BIObjectTypeV2.Wind && terrainObj.InfPo.typeParam == 1){
					terrain.terrain.SetTerrainAIRoot(terrainObj as TerrainAIRoot);
				}
			}
        }
		// Removes the head handle when this build finishes.
		_createTerrainCoroutine.Dequeue();
	}

	/// <summary>
	/// Depth-first over child elements. A child's parentObject is set before its own children are
	/// built, and children of a Wind parent with typeParam 1 are added to that AI root as points.
	/// </summary>
	private IEnumerator SyncAddElementChild(int levelDataId, TerrainObject terrain, 
	TerrainElementData parentData, TerrainObj root){
		for (int i = 0; i < parentData.child.Count; i++)
		{
			var eData = parentData.child[i];
			var terrainObj = GetTerrainObj(levelDataId, eData,terrain.transform, root.terrainId);
			if(terrainObj != null){
				terrainObj.parentObject = terrain;
				yield return SyncAddElementChild(levelDataId, terrainObj, eData, root);
				terrainObj.RootObj = root;
				terrainObj.CallThisStartDelegate();
				if(terrain.InfPo.objectType == (int)BIObjectTypeV2.Wind && terrain.InfPo.typeParam == 1){
					(terrain as TerrainAIRoot).AddPoint(terrainObj);
				}
			}
		}
	}

    /// <summary>
    /// 通过ID在缓存池中取物体
    /// </summary>
    /// <param name="levelDataId"></param>
    /// <param name="eData"></param>
    /// <param name="parent"></param>
    /// <param name="terrainId"></param>
    /// <returns></returns>
	private TerrainObject GetTerrainObj(int levelDataId, TerrainElementData eData, Transform parent, long terrainId){
        int objId = eData.objectId;
		if(eData.souceType == BISourceType.PropRandom){
			objId = GetSpwanPropId(objId,eData,terrainId);
			if(objId == -1){
				return null;
			}
			if(eData.objectId == FootballPointId){
				footballRewardType = objId;
			}
		}else if(eData.souceType == BISourceType.MapRandom){
			objId = TERRAIN_OBJECT_ID_CHANGE_MAP;
		}
		// For level data 1 or 91, roadblock and tunnel ids are shifted by 100000, so id 30 becomes
		// 100030.
		if(levelDataId == 1 || levelDataId == 91){
			// 教学关处理
			var po = SingletonManagerBase<TerrainObjectPool>.GetInstance().GetObjPoFromId(objId);
			var curObj = (BIObjectTypeV2)po.objectType;
			if(curObj == BIObjectTypeV2.Roadblock || curObj == BIObjectTypeV2.Tunnel ){
				objId += 100000;
			}
		}

		return GetTerrainSpeciaObject(parent, objId, eData.type, eData.souceType, eData.aiActionType,
			eData.activityDistance, eData.moveSpeed, eData.localPosition.ToV3(), eData.localEulerAngles.ToV3(), eData.localScale.ToV3(), eData);
	}

	/// <summary>
	/// 从缓存池中取物体
	/// </summary>
	/// <returns>The terrain spec object.</returns>
	/// <param name="parent">Parent.</param>
	/// <param name="objectId">Object identifier.</param>
	/// <param name="type">Type.</param>
	/// <param name="sourceType">Source type.</param>
	/// <param name="aiActionType">Ai action type.</param>
	/// <param name="activitydistance">Activitydistance.</param>
	/// <param name="moveSpeed">Move speed.</param>
	/// <param name="localPos">Local position.</param>
	/// <param name="localAngles">Local angles.</param>
	/// <param name="localScale">Local scale.</param>
	/// <param name="value">Value.</param>
    /// <param name="isConstom">是否为固定缓存（缓存池不变换）</param>
	public TerrainObject GetTerrainSpeciaObject(Transform parent, int objectId, BITypeV2 type,BISourceType sourceType, 
	BIAIActionType aiActionType, float activitydistance, float moveSpeed, Vector3 localPos, 
		Vector3 localAngles, Vector3 localScale, TerrainElementData value = null, bool isConstom = false ){
        if ( !isConstom && GameManager.isFlyRemoveObject) {
            var po = SingletonManagerBase<TerrainObjectPool>.GetInstance().GetObjectInf(objectId);
            var curObj = (BIObjectTypeV2)po.objectType;
            if ( !IsFlySpawnObject(curObj, po) ) return null;
        }
        int spawnObjId = objectId;
        TerrainObjectPO tInf = null;
        Transform obj = SingletonManagerBase<TerrainObjectPool>.GetInstance().Spawn(spawnObjId,ref tInf);
        // A null parent leaves the object at the scene root, as CreateFlyGold relies on.
        obj.SetParent(parent);
		obj.localPosition = localPos;
		obj.localEulerAngles = localAngles;
		obj.localScale = localScale;
		TerrainObject destroyObj = null;
		var curObj1 = (BIObjectTypeV2)tInf.objectType;
		if(curObj1 == BIObjectTypeV2.CurrencyGroup){
			destroyObj = BXMonoUtil.GetOrAddComponent<TerrainCurrencyGroupV2>(obj.gameObject);
		}else{
			destroyObj = BXMonoUtil.GetOrAddComponent<TerrainObject>(obj.gameObject);
		}
		// Pre-increment, so the first object ever spawned gets uid 1.
		destroyObj.uid = ++TerrainObject.UID_COUNT;

		// Cleared because pooled objects can carry a parent from earlier use; SyncAddElementChild
		// sets it again after this returns.
		destroyObj.parentObject = null;
		destroyObj.SetPo(tInf);
		destroyObj.Data.CopySpeciaValue(objectId, type, sourceType, aiActionType,
			activitydistance, moveSpeed, localPos, localAngles, localScale, value);
		destroyObj.SaveOriginPos();
		
		// A difficulty event joins _diffOTF. A hit-enemy event replaces the one stored in
		// _enemyHitEvent.
		if(curObj1 == BIObjectTypeV2.Event){
			BIEventType tempEventType = (BIEventType)tInf.typeParam ;
			if(tempEventType == BIEventType.difficulty){
				_diffOTF.Enqueue(destroyObj);
			}else if(tempEventType == BIEventType.Event_InHitEnemy){
				_enemyHitEvent = destroyObj;
			}
		}

		// Static objects are left as they are. Dynamic ones are enabled only with a nonzero move
		// speed, and all other types are enabled.
		if(type != BITypeV2.Static){
			if (type != BITypeV2.Dynamic || destroyObj.Data.moveSpeed != 0)
            {
				destroyObj.enabled = true;
			}
		}
		return destroyObj;
	}

    /// <summary>
    /// 飞行时是否生成该物体
    /// </summary>
    /// <param name="curObj"></param>
    /// <param name="tInf"></param>
    /// <returns></returns>
	private bool IsFlySpawnObject(BIObjectTypeV2 curObj, TerrainObjectPO tInf)
	{
		if (curObj == BIObjectTypeV2.Ground ||
		     curObj == BIObjectTypeV2.Model  ||
		     curObj == BIObjectTypeV2.Tunnel  ||
		     curObj == BIObjectTypeV2.AiPath)
			return true;

		if ( curObj == BIObjectTypeV2.Event ) {
			return true;
		}

		return false;
	}
	
    /// <summary>
    /// 随机道具ID
    /// </summary>
    /// <param name="propRandomId"></param>
    /// <param name="eData"></param>
    /// <param name="terrainId"></param>
    /// <returns></returns>
	public int GetSpwanPropId(int propRandomId, TerrainElementData eData, long terrainId){
		PropRandomPO po = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<PropRandomPO>(propRandomId);
		int index = BXRandomUtil.RandomPropIndex(po.odds);
		Debug.Log ("生成道具: 地图ID" + terrainId + "|ObjectId =" + propRandomId + "|随机index=" + index);
		if(index == -1){
			return index;
		}
		int objId = po.randomIds [index];
		if (SingletonManagerBase<TeachManager>.GetInstance().IsSpawnTreasureChest () == false) 
		{
			int count = 0;
			while (count < 100) 
			{
				index = UnityEngine.Random.Range (0, po.randomIds.Count);
				objId = po.randomIds [index];
				count++;

				if (objId == 11) 
				{
					break;
				}
			}

			if (count >= 100) 
			{
				Debug.LogError ("教学 道具随机表中未随机到 钥匙");
			}
		}

		return objId;
	}

	/// <summary>
	/// Difficulty runs first, then NPC, tunnel and communal inserts. Groups queue in that order,
	/// and _tIndex rises last.
	/// </summary>
	private void UpdateInsertGroups(ShowTerrain terrain){
		HomeInfoPO home = OriginalHomeInf();
		SingletonManagerBase<DifficultyManager>.GetInstance().SetTerrainDifficulty(home,terrain);
		InsertOTF(terrain);
		InsertTunnel(terrain);
		InsertCommunalFacilityGroup(terrain);
		_tIndex++;
	}

	/// <summary>
	/// When DifficultyManager reports an OTF point, one NPC group is picked uniformly from the
	/// current home. An id of 0 queues nothing.
	/// </summary>
	private void InsertOTF(ShowTerrain terrain){
		HomeInfoPO home = OriginalHomeInf();
		bool otf = SingletonManagerBase<DifficultyManager>.GetInstance().SetTerrainOTF(home,terrain);
		if(otf){
			var curHome = GetCurHomeInf();
			int index = UnityEngine.Random.Range(0, curHome.npcGroupIds.Count);
			int tgId = curHome.npcGroupIds[index];
			if(tgId == 0) return;

			TerrainGroupInfoPO tgInf = SingletonManagerBase<PropertyManager>.GetInstance()//
				.GetPrototypeValue<TerrainGroupInfoPO>(tgId);
			_insertGroups.Enqueue(tgInf);
		}
	}

	private void InsertTunnel(ShowTerrain terrain){
		int tgId = 0;
		HomeInfoPO home = OriginalHomeInf();
		// The tunnel counter rises on every segment, even when a special level suppresses the
		// insert.
		bool tunnel = SingletonManagerBase<DifficultyManager>.GetInstance().SetTerrainTunnel(home, _tIndex_tunnel, ref tgId);
		_tIndex_tunnel ++;
		if(tunnel && !_specialLevel){			
			var tgInf = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<TerrainGroupInfoPO>(tgId);
			_insertGroups.Enqueue(tgInf);
		}
	}

	/// <summary>
	/// Passes the difficulty zero-based, with the running segment count. When a change is due, it
	/// queues a random group unless the list is empty or starts with 0, and it flags the change
	/// either way.
	/// </summary>
	private void InsertCommunalFacilityGroup(ShowTerrain terrain){
		_changeCommunalCount++;
		HomeInfoPO curHomeInf = GetDataHomeInf();
		//根据 多少个难度或是地图 更换公共设施地图
		bool tunnel = SingletonManagerBase<DifficultyManager>.GetInstance().ChangeCommunalFacilityGroup(
            curHomeInf, _curDifficulty - 1, _changeCommunalCount);
		if(tunnel){			
			var tgIds = curHomeInf.changeCommunalFacilityGroupIds;
			if(tgIds.Count != 0 && tgIds[0] != 0){
				int tgId = tgIds[UnityEngine.Random.Range(0, tgIds.Count)];
				var tgInf = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<TerrainGroupInfoPO>(tgId);
				_insertGroups.Enqueue(tgInf);
			}
			_isChangeCommunal = true;
		}
	}

    #region Tunnel
    /// <summary>
    /// 变换地图
    /// </summary>
    /// <param name="randomId"></param>
    public void ChangeTunnelTerrain(int randomId){
		TunnelRandomPO po = SingletonManagerBase<PropertyManager>.GetInstance()//
			.GetPrototypeValue<TunnelRandomPO>(randomId);
		int levelId = NextLevelId(po);
		HomeInfoPO homeInf = SingletonManagerBase<HomeManager>.GetInstance().GetHomeInf(levelId);
		InSpecialHome(homeInf);
		if(homeInf.id == 104){
			Global.StatisticsDeathInDD1();
		}else if(homeInf.id == 102 || homeInf.id == 103){
			Global.StatisticsDeathInDD2();
		}
	}


    /// <summary>
    /// 直接使用明确levelId 得到 下一个随机关卡
    /// </summary>
    /// <param name="mapRandomPo"></param>
    /// <returns></returns>
    private int NextLevelId(TunnelRandomPO mapRandomPo)
    {
        //取得地图过滤
        var levelIds = new List<int>();
        for (int i = 0; i < mapRandomPo.levelIds.Count; i++)
        {
            int levelId = mapRandomPo.levelIds[i];
            HomeInfoPO rootInfo = SingletonManagerBase<HomeManager>.GetInstance().GetHomeInf(levelId);
            if (rootInfo.rootLevelId != 0)
            {
                HomeInfo homeInfo = SingletonManagerBase<UserDataManager>.GetInstance().GetHome(rootInfo.rootLevelId);
                if (!homeInfo.isLock)
                    levelIds.Add(i);
            }
            else
            {
                levelIds.Add(i);
            }
        }
        if (inTunnelNextIndex >= levelIds.Count)
        {
            inTunnelNextIndex = 0;
        }
        int index = inTunnelNextIndex;
        inTunnelNextIndex++;
        if (levelIds.Count > 0)
        {
            index = levelIds[index];
        }
        return mapRandomPo.levelIds[index];
    }

    /// <summary>
    /// Weighted pick over levels with no root or an unlocked root. It returns -1 when no cumulative
    /// weight exceeds the roll, as happens when all weights are zero.
    /// </summary>
    private int RandomLevelId(TunnelRandomPO mapRandomPo)
    {
        float totalWeight = 0;
        for (int i = 0; i < mapRandomPo.levelIds.Count; i++)
        {
            int levelId = mapRandomPo.levelIds[i];
            HomeInfoPO rootInfo = SingletonManagerBase<HomeManager>.GetInstance().GetHomeInf(levelId);
            if (rootInfo.rootLevelId != 0)
            {
                HomeInfo homeInfo = SingletonManagerBase<UserDataManager>.GetInstance().GetHome(rootInfo.rootLevelId);
                if (!homeInfo.isLock)
                    totalWeight += mapRandomPo.odds[i];
            }
            else
            {
                totalWeight += mapRandomPo.odds[i];
            }
        }
        float rd = UnityEngine.Random.Range(0, totalWeight);
        totalWeight = 0;
        for (int i = 0; i < mapRandomPo.levelIds.Count; i++)
        {
            int levelId = mapRandomPo.levelIds[i];
            HomeInfoPO rootInfo = SingletonManagerBase<HomeManager>.GetInstance().GetHomeInf(levelId);
            if (rootInfo.rootLevelId != 0)
            {
                HomeInfo homeInfo = SingletonManagerBase<UserDataManager>.GetInstance().GetHome(rootInfo.rootLevelId);
                if (!homeInfo.isLock)
                    totalWeight += mapRandomPo.odds[i];
            }
            else
            {
                totalWeight += mapRandomPo.odds[i];
            }

            if (rd < totalWeight)
                return levelId;
        }
        return -1;
    }

    /// <summary>
    /// Saves the current home, switches to the special one, resets group progress, communal state
    /// and inserts, refills the group queue, and starts the transition. A failure in statistics is
    /// logged, not thrown.
    /// </summary>
    public void InSpecialHome(HomeInfoPO infs){
		IsCreateSpecial = true;
		InitGroupProgress();
		_specialLevel = true;
		_tempHomeInf = _inHomeInf;
		_inHomeInf = infs;
		_isGroupChangeCommunal = _isChangeCommunal = false;
		_changeCommunalCount = 0;
		_insertGroups.Clear();

		RandomGroupIndex();
		// Cleared after RandomGroupIndex so RandomTerrainId, which fills until one group is
		// queued, draws from the new home.
		_readyGroupInfs.Clear();
		RandomTerrainId(_groupIndex,_curDifficulty,_groupProgress,_readyGroupInfs);
        _releaseTunnleRoroutine = StartCoroutine(SpawnSpecialHome());
        try{
			Dictionary<string,string> diced = new Dictionary<string, string>();
			diced.Add("tId",""+infs.id);
			BXStatisticsManage.Instance.Event("IN_SPECIAL_LEVEL",diced);	
		}catch(Exception ex){
			Debug.LogError("inSpecialStatistics Error:"+ex.ToString());
		}
	}

	/// <summary>
	/// Clears difficulty events, releases the shown segments, recentres the player and camera,
	/// builds the first special segments, then restarts the curve, fog and enemy. It clears
	/// IsCreateSpecial after a half-second wait.
	/// </summary>
	private IEnumerator SpawnSpecialHome(){
		NotificationCenter.DefaultCenter ().PostNotification ("g_tunnle_b_m",true);
		_diffOTF.Clear();
		yield return new WaitForSeconds(0.1f);
		// Passes true so the release does not wait on _releaseTunnleRoroutine, which is this
		// coroutine.
		yield return StartCoroutine(SyncReleaseShowTerrains(true));
		SingletonManagerBase<PlayerManager>.GetInstance().GetPlayerCtrl().SetPlayerMoveCenter();
		SingletonManagerBase<GameManager>.GetInstance().CameraContrl.SetMoveX();
		NotificationCenter.DefaultCenter().PostNotification ("g_tunnel_b_m_set",true);
		yield return StartCoroutine(CreateFirstSpecialTerrain());
		SingletonManagerBase<GameManager>.GetInstance().CurvedController.CallStart(_inHomeInf);
		Global.ChangeHomeFogAni(_inHomeInf.id);
		SingletonManagerBase<EnemyManager>.GetInstance().enemy_run(null);
		GC.Collect();
		yield return new WaitForSeconds (0.5f);
		NotificationCenter.DefaultCenter().PostNotification ("g_tunnle_b_m",false);
		SingletonManagerBase<GameManager>.GetInstance().CameraContrl.SetOutTunnel();
		IsCreateSpecial = false;
	}

	/// <summary>
	/// Adds one segment per frame until DEF_FIRST_TERRAIN_COUNT are shown. After a full release,
	/// that means three.
	/// </summary>
	private IEnumerator CreateFirstSpecialTerrain(){
		var count = TerrainManagerV3.DEF_FIRST_TERRAIN_COUNT - _showTerrains.Count;
		for (int i = 0; i < count; i++)
		{
			AddNewTerrain(true,0);
			yield return 0;
		}
	}
    #endregion

    #region Release
    /// <summary>
    /// Waits for pending model and tunnel work and stops unfinished builds. It empties the shown
    /// queue into a list and hands it to a separate coroutine, so callers resume before the nodes
    /// are released.
    /// </summary>
    public IEnumerator SyncReleaseShowTerrains(bool isTunnel = false){
        
		yield return _releaseTerrainModelCoroutine;
        if (!isTunnel)
        {
            yield return _releaseTunnleRoroutine;
        }
        while (_createTerrainCoroutine.Count > 0)
        {
            StopCoroutine(_createTerrainCoroutine.Dequeue());
        }
        var removeList = new List<ShowTerrain>();
        var count = 0;
        while(_showTerrains.Count > 0){
			ShowTerrain t = _showTerrains.Dequeue();
			removeList.Add(t);
			count++;
		}
		StartCoroutine(delayReleaseShowTerrains(removeList));
	}

	/// <summary>
	/// Releases segments one after another, each waiting for its release delegates.
	/// </summary>
	private IEnumerator delayReleaseShowTerrains(List<ShowTerrain> list){
		for (int i = 0; i < list.Count; i++)
		{
			yield return StartCoroutine(ReleaseTerrain(list[i]));		
		}
	}

	/// <summary>
	/// Waits like SyncReleaseShowTerrains, then starts all releases at once, including segments
	/// held in _removeGroupTerrain.
	/// </summary>
	public IEnumerator PromptlyReleaseShowTerrains(bool isTunnel = false){
		
		yield return _releaseTerrainModelCoroutine;
        if ( !isTunnel )
        {
           
			yield return _releaseTunnleRoroutine;
		}
		while(_removeGroupTerrain.Count > 0){
			ShowTerrain t = _removeGroupTerrain.Dequeue();
			StartCoroutine(ReleaseTerrain(t));
		}
		while (_createTerrainCoroutine.Count > 0)
        {
			StopCoroutine(_createTerrainCoroutine.Dequeue());
        }
		while(_showTerrains.Count > 0){
			ShowTerrain t = _showTerrains.Dequeue();
			StartCoroutine(ReleaseTerrain(t));
		}
	}

    private IEnumerator ReleaseCurTerrainModel(ShowTerrain terrain)
    {
        yield return StartCoroutine(terrain.terrain.CallReleaseModel());
    }

	private IEnumerator ReleaseTerrain(ShowTerrain terrain){
        // Release delegates finish before the node returns to the pool.
        yield return StartCoroutine(terrain.terrain.CallAllReleaseDelegate());
		DisposeTerrain(terrain.terrain);
    }

    public void AddReleaseTerrainList(ShowTerrain terrain)
    {
        // Overwrites the handle, so the release methods wait only on the latest model release.
        _releaseTerrainModelCoroutine = StartCoroutine(AddReleaseTerrainListV(terrain));
    }

    /// <summary>
    /// Releases the model first and holds the node. When a segment from another group arrives,
    /// every held node is released before the new one is queued, so a whole group is released
    /// together.
    /// </summary>
    private IEnumerator AddReleaseTerrainListV(ShowTerrain terrain)
    {
        yield return StartCoroutine(ReleaseCurTerrainModel(terrain));
        if (_removeGroupTerrain.Count == 0)
        {
            _removeGroupTerrain.Enqueue(terrain);
            yield break;
        }
        ShowTerrain t = _removeGroupTerrain.Peek();
        if (terrain.groupId != t.groupId)
        {
            while (_removeGroupTerrain.Count > 0)
            {
                var remove = _removeGroupTerrain.Dequeue();
                yield return StartCoroutine(ReleaseTerrain(remove));
            }
        }
        _removeGroupTerrain.Enqueue(terrain);
    }

    #endregion


    /// <summary>
    /// Returns the AI root of the first shown segment covering pos.z in [z, z + terrainLength).
    /// With segments at 0 and 100 and a length of 100, z = 150 picks the second. Returns null when
    /// none covers it.
    /// </summary>
    public TerrainAIRoot GetTerrainAIRoot(Vector3 pos){
		foreach (var terrain in _showTerrains){
			if(pos.z >= terrain.terrain.transform.position.z){
				if(pos.z < terrain.terrain.transform.position.z + Global.GetConstants().terrainLength){
					TerrainAIRoot tr = terrain.terrain.FindAIRoot();
					return tr;
				}
			}
		}
		return null;
	}

    #region Object_Release
    public void DieTerrainObjectsFromAmongPlayer(float min, float max){
		foreach (var item in _showTerrains) {
			item.terrain.CallDieFromAmongDelegate(min,max);
		}
	}

	public void DieTerrainTunnelFromAmongPlayer(float min, float max){
		foreach (var item in _showTerrains) {
			item.terrain.CallDieTunnelAllFromAmongDelegate(min,max);
		}
	}
    #endregion

    #region Object_Pool
    /// <summary>
    /// Objects waiting to return to TerrainObjectPool, drained one at a time.
    /// </summary>
    private Queue<TerrainObject> _releasePool = new Queue<TerrainObject>();

	private bool isRelase;
	/// <summary>
	/// The flag flips each frame, so at most one object is despawned every second frame.
	/// </summary>
	private void Update(){
		isRelase = !isRelase;
		if(isRelase && _releasePool.Count > 0){
			TerrainObject pool = _releasePool.Dequeue();
			SingletonManagerBase<TerrainObjectPool>.GetInstance().Despawn(pool);
		}
	}

	/// <summary>
	/// Despawns at most one queued object per frame, forever.
	/// </summary>
	private IEnumerator ObjectReleaseRun(){
		while(true){
			if(_releasePool.Count > 0){
				TerrainObject pool = _releasePool.Dequeue();
				SingletonManagerBase<TerrainObjectPool>.GetInstance().Despawn(pool);
			}
			yield return 0;
		}
	}
    //将地形物体 添加至 池中
    public void AddReleaseObjectPool(TerrainObject obj){
		// Reparents to this manager so the object is not despawned with its segment node while it
		// waits in the queue.
		obj.transform.SetParent(transform);
		_releasePool.Enqueue(obj);
	}
    #endregion

    #region Polishing
    /// <summary>
    /// Only segments within one terrainLength of the player, on either side, are repaired. Each
    /// non-communal segment, or every nearby one when forced, has its burrows killed and a ground
    /// object from its own home placed at y 0.07.
    /// </summary>
    public void PolishingBurrow(bool isforceRepairGround = false){
		foreach (var terrain in _showTerrains)
		{
			var curst = terrain;
			float terrainZ = curst.terrain.transform.position.z;
			float playerZ = SingletonManagerBase<PlayerManager>.GetInstance().GetGamePlayerPosZ();
			if( terrainZ > playerZ + Global.GetConstants().terrainLength ||
				terrainZ < playerZ - Global.GetConstants().terrainLength ){
				continue;
			}

			if(!curst.isCommunal || isforceRepairGround){
				curst.terrain.CallDieBurrow();
				int levelId = curst.levelId;
				HomeInfoPO homeInf = curst.homeInf;
				int groundObjectId = homeInf.groundObjectId;
				var groundTObj = SingletonManagerBase<TerrainManagerV3>.GetInstance().GetTerrainSpeciaObject(//
					curst.terrain.transform, groundObjectId, BITypeV2.Static, BISourceType.Objects, BIAIActionType.None, 0, 0,
					new Vector3(0,0.07f,0), Vector3.zero, Vector3.one);
				groundTObj.RootObj = curst.terrain;
                groundTObj.CallThisStartDelegate();
			}
		}
	}
	#endregion

	/// <summary>
	/// One shown segment: its root node plus the home, group and index it was built from.
	/// </summary>
	public class ShowTerrain{
		public int levelId;
		public int tIndex;
		public int groupId;
		public bool isCommunal;
		public HomeInfoPO homeInf;
		public TerrainObj terrain;
	}

	/// <summary>
	/// Position inside the head group and the count of groups drawn. InitGroupProgress resets all
	/// four fields.
	/// </summary>
	public class TerrainGroupProgress{
		public bool isFinalGroup;
		public int finishGroupCount;
		public int tGroupIndex;
		public TerrainGroupInfoPO tgInf;
	}

}
