// Stand-in for the Vuforia AR library's *AbstractBehaviour bases that src/Vuforia derives from, and the types those call.
using UnityEngine;

namespace Vuforia
{
	// The platform glue the AR camera is given before it starts.
	public interface IUnityPlayer
	{
	}

	public class NullUnityPlayer : IUnityPlayer
	{
	}

	public class AndroidUnityPlayer : IUnityPlayer
	{
	}

	public class IOSUnityPlayer : IUnityPlayer
	{
	}

	public class PlayModeUnityPlayer : IUnityPlayer
	{
	}

	public class WSAUnityPlayer : IUnityPlayer
	{
	}

	public static class VuforiaRuntimeUtilities
	{
		// There is no editor play mode here.
		public static bool IsPlayMode()
		{
			return false;
		}

		public static bool IsWSARuntime()
		{
			// The result is fixed at false here, while the real check is true when running as a
			// Windows Store app. Code behind that branch never runs under this stub.
			return false;
		}

		// The AR stand-in is always on.
		public static bool IsVuforiaEnabled()
		{
			return true;
		}
	}

	public abstract class VuforiaAbstractBehaviour : MonoBehaviour
	{
		IUnityPlayer unityPlayer;

		public void SetUnityPlayerImplementation(IUnityPlayer implementation)
		{
			unityPlayer = implementation;
		}

		protected virtual void Awake()
		{
			StandIn.Record("AR camera: started with " + (unityPlayer == null ? "no player" : unityPlayer.GetType().Name));
		}
	}

	public class ComponentFactoryStarterBehaviour : MonoBehaviour
	{
	}

	public class WireframeBehaviour : MonoBehaviour
	{
	}

	public abstract class MaskOutAbstractBehaviour : MonoBehaviour
	{
		public Material maskMaterial;
	}

	public abstract class KeepAliveAbstractBehaviour : MonoBehaviour
	{
	}

	public abstract class MarkerAbstractBehaviour : MonoBehaviour
	{
	}

	public abstract class MultiTargetAbstractBehaviour : MonoBehaviour
	{
	}

	public abstract class ObjectTargetAbstractBehaviour : MonoBehaviour
	{
	}

	public abstract class PropAbstractBehaviour : MonoBehaviour
	{
	}

	public abstract class ReconstructionAbstractBehaviour : MonoBehaviour
	{
	}

	public abstract class ReconstructionFromTargetAbstractBehaviour : MonoBehaviour
	{
	}

	public abstract class SmartTerrainTrackerAbstractBehaviour : MonoBehaviour
	{
	}

	public abstract class SurfaceAbstractBehaviour : MonoBehaviour
	{
	}

	public abstract class TextRecoAbstractBehaviour : MonoBehaviour
	{
	}

	public abstract class TurnOffAbstractBehaviour : MonoBehaviour
	{
	}

	public abstract class UserDefinedTargetBuildingAbstractBehaviour : MonoBehaviour
	{
	}

	public abstract class VideoBackgroundAbstractBehaviour : MonoBehaviour
	{
	}

	public abstract class VideoBackgroundManagerAbstractBehaviour : MonoBehaviour
	{
	}

	public abstract class VirtualButtonAbstractBehaviour : MonoBehaviour
	{
	}

	public abstract class VuMarkAbstractBehaviour : MonoBehaviour
	{
	}

	public abstract class WebCamAbstractBehaviour : MonoBehaviour
	{
	}

	public abstract class WordAbstractBehaviour : MonoBehaviour
	{
	}
}
