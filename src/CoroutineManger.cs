/// <summary>
/// Runs coroutines for objects that are not MonoBehaviours or that may be disposed before the
/// coroutine ends.
/// </summary>
public class CoroutineManger : SingletonManagerBase<CoroutineManger>
{
}
