using System.Linq;
using Xunit;

// The tests share the engine's static state: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A new host, on the main menu, for each test.
public abstract class Play {
	readonly Host host = new Host();

	// Carries out the commands and returns all they printed.
	protected string Run(params string[] commands) => string.Concat(commands.Select(host.Run));
	protected string Show(string path) => host.Run("show " + path).Trim();
	// From the main menu through the level selection and the loading scene to the level's gameplay.
	protected string Level(int level) => Run("SceneChange.Play", $"LevelChange.LevelChanging {level}", "wait 1");
	// Plays the level, with the settings given, up to the frame after its four parking spots are reached.
	protected string Parked(int level, params string[] settings) {
		Level(level);
		Run("levelManager.Objective_Ok");
		Run(settings);
		return Run("enter MainDest.Par[0] Untagged", "enter MainDest.Par[1] Untagged", "enter MainDest.Par[2] Untagged", "enter MainDest.Par[3] Untagged", "wait 0.1");
	}
}
