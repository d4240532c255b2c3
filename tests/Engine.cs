using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, as the engine's is: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Engine {

	// what the stand-ins print while the action runs
	public static string Output(System.Action action){
		TextWriter old = System.Console.Out;
		StringWriter writer = new StringWriter();
		System.Console.SetOut(writer);
		try { action(); } finally { System.Console.SetOut(old); }
		return writer.ToString();
	}

	public static T Find<T>() where T : Object {
		return (T)Object.FindObjectOfType(typeof(T));
	}
}
