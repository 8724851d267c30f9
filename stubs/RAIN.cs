// Stand-in for the RAIN AI plug-in: its AI rig, a component that the NPC scripts switch on and
// off, and the namespaces that Player.cs imports. No AI runs.
namespace RAIN.Core
{
	public class AIRig : UnityEngine.MonoBehaviour { }
}
namespace RAIN.Action { }
namespace RAIN.Minds { }
namespace RAIN.Perception.Sensors { }
namespace RAIN.Representation { }
namespace RAIN.Navigation.NavMesh { }
namespace RAIN.Navigation.Graph { }
namespace RAIN.Serialization { }
namespace RAIN.Belief { }
