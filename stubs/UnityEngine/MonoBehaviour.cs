// Stand-in for the Unity engine's MonoBehaviour: the base of a start component; Start/Update belong to the derived class.
namespace UnityEngine
{
    public class MonoBehaviour
    {
    }
}
