/*
 * Singleton base for switching scenes through an intermediate loader scene. LoadStart runs the
 * one-time FirstLoader, shows the loading UI and switches to LoaderScene. It then releases
 * resources, unloads unused assets and starts loading the target scene asynchronously. Update
 * watches that operation and, once it is done, CreateScene loads the scene's resources and hides
 * the UI. Subclasses supply the scene names, the load and release steps and the UI steps.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
public abstract class LoaderManagerBase<T> : SingletonManagerBase<T> where T : LoaderManagerBase<T>
{
    private const string LOADER_SCENE_NAME = "LoaderScene";
    private AsyncOperation _asyn;
    private bool _isFirstLoader = true;
    private bool _isSceneCreate;
    private bool isFirstLoadMenu = true;
    protected string _curSceneName = string.Empty;
    protected int _ltype;

    protected override void Awake()
    {
        base.Awake();
        AwakeInit();
    }

    void Update()
    {
        if (null != _asyn)
        {
            if (_asyn.isDone == false)
            {
                int process = (int)(_asyn.progress * 100) * 15 / 100;
            }
            else if (_asyn.isDone)
            {
                // isDone stays true on later frames, so this flag makes CreateScene start only
                // once per load; LoadStart resets it.
                if (!_isSceneCreate)
                {
                    _isSceneCreate = true;
                    StartCoroutine(CreateScene());
                }
            }
        }
    }

    IEnumerator CreateScene()
    {
        yield return StartCoroutine(LoadRes());

        HideUI();

        // Clearing the operation stops Update from checking it until the next InitScene.
        _asyn = null;
    }

    protected IEnumerator InitScene(string sceneName)
    {
        _curSceneName = sceneName;
        _asyn = SceneManager.LoadSceneAsync(sceneName);
        
        yield return _asyn;
    }

    protected virtual IEnumerator LoadScene(int type)
    {
        yield return StartCoroutine(InitScene(GetSceneName(type)));
    }

    protected abstract void AwakeInit();
    protected abstract IEnumerator FirstLoader();

    protected abstract string GetSceneName(int type);
    protected abstract IEnumerator LoadRes();
    protected abstract IEnumerator ReleaseRes();

    public IEnumerator FirstLoaderData()
    {
        if (_isFirstLoader)
        {
            yield return StartCoroutine(FirstLoader());
            // The flag is cleared only after FirstLoader has completed.
            _isFirstLoader = false;
        }
    }

    protected IEnumerator LoadStart(int ltype)
    {
        _isSceneCreate = false;
        _asyn = null;
        _ltype = ltype;

        //是首次加载
        if (_isFirstLoader)
            yield return StartCoroutine(FirstLoaderData());

        ShowUI();

        // The loader scene replaces the current scene before resources are released and the target
        // scene is loaded.
        SceneManager.LoadScene(LOADER_SCENE_NAME);
        yield return StartCoroutine(ReleaseRes());
        //清理内存
        Resources.UnloadUnusedAssets();
        yield return StartCoroutine(LoadScene(_ltype));
    }

    protected virtual  void ShowUI()
    {
    }
    protected virtual void HideUI()
    {
    }
}
