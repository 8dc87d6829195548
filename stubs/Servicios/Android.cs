// Stand-in for the Unity engine's Android bridge (AndroidJavaClass/AndroidJavaObject): there is no Android runtime; only PaquetesInstalados can launch.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public static HashSet<string> PaquetesInstalados = new HashSet<string>();

		/// <summary>
		/// Unlike Unity, this runs no Java: non-object results are default, and launch intents
		/// exist only for listed packages.
		/// </summary>
		public T Call<T>(string methodName, params object[] args)
		{
			if (typeof(T) != typeof(AndroidJavaObject))
			{
				return default(T);
			}
			if (methodName == "getLaunchIntentForPackage")
			{
				string paquete = args != null && args.Length > 0 ? args[0] as string : null;
				if (paquete == null || !PaquetesInstalados.Contains(paquete))
				{
					return default(T);
				}
			}
			return (T)(object)new AndroidJavaObject();
		}

		public void Dispose()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
		{
		}

		public T GetStatic<T>(string fieldName)
		{
			if (typeof(T) != typeof(AndroidJavaObject))
			{
				return default(T);
			}
			return (T)(object)new AndroidJavaObject();
		}
	}
}
