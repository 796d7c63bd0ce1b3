/*
 * Wraps Resources.Load and LoadAll, running a shared stopwatch around each call and logging an
 * error when nothing is found, while still returning the result.
 */
using System.Diagnostics;
using Sydelio.Common;
using UnityEngine;

namespace Sydelio
{
	public static class ResourceLogger
	{
		static Stopwatch stopwatch = new Stopwatch();

		public static T Load<T>(string path) where T : Object
		{
			stopwatch.Reset();
			stopwatch.Start();
			var load = Resources.Load<T>(path);
			stopwatch.Stop();
			// A missing asset is logged and null is still passed back, so callers must check it.
			if (load == null)
			{
				// The message gives the type name, then the path.
				Logs.LogErrorFormat("Can not load resource {0} in {1}", typeof(T).Name, path);
			}
			return load;
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			stopwatch.Reset();
			stopwatch.Start();
			var load = Resources.LoadAll<T>(path);
			stopwatch.Stop();
			// An empty array counts as a failure, the same as null.
			if (load == null || load.Length == 0)
			{
				Logs.LogErrorFormat("Can not load all resources {0} in {1}", typeof(T).Name, path);
			}
			return load;
		}
	}
}
