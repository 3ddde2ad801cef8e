// Stand-in for the HOTween tweening library: StoreManager imports its namespace and uses nothing
// from it.
namespace Holoville.HOTween {
	public class HOTween {
	}
}
