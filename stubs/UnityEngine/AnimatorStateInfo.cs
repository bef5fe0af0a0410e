// Stand-in for UnityEngine.AnimatorStateInfo: the state an Animator is in.
namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		readonly string state;

		internal AnimatorStateInfo(string state) { this.state = state; }
		public bool IsName(string name) { return name == state || name == "Base Layer." + state; }
	}
}
